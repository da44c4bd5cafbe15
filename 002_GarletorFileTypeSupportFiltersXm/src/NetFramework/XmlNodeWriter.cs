/*
 * Writes XML text to the output stream in the given encoding. Every write goes through
 * WriteRawXml, which skips empty text. For an encoding outside UTF-8, UTF-16 and UTF-32, the text
 * passes through the text encoder first. The shared location tracker then advances by the text
 * that was actually written. The declaration, processing instruction and document type writers
 * only build their markup strings before handing them on.
 */
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Writer;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	/// <summary>
	/// Writes XML text to the target file in the target encoding; characters the encoding can't
	/// hold become character references. Every write moves the tracked target position on.
	/// </summary>
	public sealed class XmlNodeWriter : IXmlNodeWriter
	{
		private readonly StreamWriter _writer;
		private readonly Encoding _encoding;
		private readonly TextEncoder _textEncoder;
		private readonly TextLocationTracker _textLocationTracker;

		public XmlNodeWriter(Stream outputStream, Encoding encoding, TextEncoder textEncoder, TextLocationTracker textLocationTracker)
		{
			_encoding = encoding;
			_writer = new StreamWriter(outputStream, encoding);
			_textEncoder = textEncoder;
			_textLocationTracker = textLocationTracker;
		}

		public void WriteRawXml(string rawXml)
		{
			// Null or empty text writes nothing and leaves the tracked position where it was.
			if (string.IsNullOrEmpty(rawXml))
			{
				return;
			}
			// The Unicode encodings can hold any character, so only other encodings need the text
			// encoder.
			var text = IsUnicode() ? rawXml : _textEncoder.EncodeText(rawXml);
			_writer.Write(text);
			// The tracker is given the encoded text, so positions count a character reference by
			// all of its characters.
			_textLocationTracker.UpdateWriterPosition(text);
		}

		public void WriteWhitespace(string whitespace)
		{
			WriteRawXml(whitespace);
		}

		public void WriteProcessingInstruction(string name, string text)
		{
			// With no text, this writes "<?name?>"; otherwise "<?name text?>" with a single space
			// between them.
			WriteRawXml(string.IsNullOrEmpty(text) ? "<?" + name + "?>" : "<?" + name + " " + text + "?>");
		}

		public void WriteXmlDeclaration(bool? standalone)
		{
			// The encoding name is the writer's own WebName, for example "utf-8", so the
			// declaration names the encoding the bytes are actually written in.
			var declaration = "<?xml version=\"1.0\" encoding=\"" + _encoding.WebName + "\"";
			if (standalone.HasValue)
			{
				declaration += " standalone=\"" + (standalone.Value ? "yes" : "no") + "\"";
			}
			WriteRawXml(declaration + "?>");
		}

		public void WriteDocType(string name, string pubid, string sysid, string subset)
		{
			var doctype = "<!DOCTYPE " + name;
			if (!string.IsNullOrEmpty(pubid))
			{
				// A public id is always followed by the system id, so a null system id writes
				// PUBLIC "id" "".
				doctype += " PUBLIC \"" + pubid + "\" \"" + sysid + "\"";
			}
			else if (!string.IsNullOrEmpty(sysid))
			{
				doctype += " SYSTEM \"" + sysid + "\"";
			}
			if (!string.IsNullOrEmpty(subset))
			{
				// The internal subset is written between square brackets as it is given.
				doctype += " [" + subset + "]";
			}
			WriteRawXml(doctype + ">");
		}

		private bool IsUnicode()
		{
			// UnicodeEncoding covers UTF-16 in both byte orders.
			return _encoding is UTF8Encoding || _encoding is UnicodeEncoding || _encoding is UTF32Encoding;
		}

		public void Dispose()
		{
			// Disposing the stream writer flushes it and also closes the output stream.
			_writer.Dispose();
		}
	}
}
