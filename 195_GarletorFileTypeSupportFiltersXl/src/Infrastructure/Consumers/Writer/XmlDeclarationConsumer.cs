using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using XmlTextWriter = System.Xml.XmlTextWriter;
using XmlNodeType = System.Xml.XmlNodeType;
using StringComparison = System.StringComparison;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
	internal class XmlDeclarationConsumer : IConsume<XmlNodeParsed>
	{
		private const string EncodingAttributeKey = "encoding";
		private const string ProcessedAttributeFormat = "{0}=\"{1}\"";

		private readonly XmlTextWriter _writer;
		private readonly WriterProcessingContext _context;
		private bool _isEncodingSpecified;

		public XmlDeclarationConsumer(WriterProcessingContext context, XmlTextWriter writer)
		{
			_context = context;
			_writer = writer;
		}

		public void Consume(XmlNodeParsed message)
		{
			if(!CanConsume(message))
			{
				return;
			}
			_writer.WriteRaw("<?xml ");
			string declarationValue = GetXmlDeclarationValue(message);
			_writer.WriteRaw(declarationValue);
			_writer.WriteRaw("?>");
		}

		private bool CanConsume(XmlNodeParsed message)
		{
			return message.NodeType == XmlNodeType.XmlDeclaration;
		}

		private string GetXmlDeclarationValue(XmlNodeParsed message)
		{
			string declarationValue = message.Value;
			if (_context.TargetEncoding != null)
			{
				// This flag is reset on each call because ProcessAttribute sets it as a side
				// effect while the query runs. ToList forces that run before the flag is read.
				_isEncodingSpecified = false;
				var processedAttributes = message.Attributes.Select(ProcessAttribute()).ToList();
				// When the declaration has no encoding attribute, one is added so that it always
				// names the output encoding.
				if (!_isEncodingSpecified)
				{
					var acceptedEncodingName = GetAcceptedEncodingName(_context.TargetEncoding);
					processedAttributes.Add(FormatAttribute(EncodingAttributeKey, acceptedEncodingName));
				}
				// Attributes are joined with single spaces, for example version="1.0"
				// encoding="utf-16". If no attributes exist, DefaultIfEmpty yields a null result.
				declarationValue = processedAttributes.DefaultIfEmpty().Aggregate((accumulatedValue, nextAttribute) => accumulatedValue + " " + nextAttribute);
			}
			return declarationValue;
		}

		private System.Func<XmlNodeAttributeParsed, string> ProcessAttribute()
		{
			return attribute =>
			{
				var value = attribute.Value;
				string name = attribute.Name;
				if (name == EncodingAttributeKey)
				{
					_isEncodingSpecified = true;
					var acceptedEncodingName = GetAcceptedEncodingName(_context.TargetEncoding);
					// The names are compared without regard to case, so a matching name keeps its
					// original spelling. A missing or different name is replaced.
					if (value == null || acceptedEncodingName.ToLower() != value.ToLower())
					{
						value = acceptedEncodingName;
					}
				}
				return FormatAttribute(name, value);
			};
		}

		/// <summary>
		/// Adjusts the encoding name to the one accepted
		/// by the BOM standard so we don't have problems with types of endianness.
		/// This way we make sure that the actual encoding name will be written in the output file
		/// so we can avoid the case when for example this is written as "utf-16BE" which will make
		/// visualization tools fail to determine the encoding correctly. 
		/// </summary>
		/// <param name="encoding">The encoding to be checked.</param>
		/// <returns>The accepted BOM name for the default encoding.</returns>
		private string GetAcceptedEncodingName(Encoding encoding)
		{
			// A BodyName that begins with the UTF-16 or UTF-32 name takes that encoding's name.
			// Any other encoding keeps its own BodyName.
			var supportedEncoding = new List<Encoding>
			{
				Encoding.Unicode,
				Encoding.UTF32
			}.FirstOrDefault(e => encoding.BodyName.StartsWith(e.BodyName, StringComparison.Ordinal));
			return supportedEncoding != null ? supportedEncoding.BodyName : encoding.BodyName;
		}

		private string FormatAttribute(string key, string value)
		{
			return string.Format(ProcessedAttributeFormat, key, value);
		}
	}
}
