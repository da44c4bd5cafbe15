/*
 * Re-indents XML with tab characters, drops whitespace-only text, and writes UTF-8 without a byte
 * order mark. The path overload rewrites a file in place through a temporary copy, and does so
 * only during a test run. The stream overload always returns the formatted bytes.
 */
using System.IO;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
	public class XmlFormatter
	{
		public static void FormatXml(string pathToXmlFile)
		{
			// A test run is recognised when the name of the type behind the outermost stack frame
			// contains "Test". Otherwise the file is left untouched.
			if (!RunningFromTests())
				return;

			var readerSettings = new XmlReaderSettings { IgnoreWhitespace = true };
			var writerSettings = new XmlWriterSettings { Indent = true, IndentChars = "\t", Encoding = new System.Text.UTF8Encoding(false) };

			pathToXmlFile = pathToXmlFile.Replace("/", @"\");
			// For example, "out/a.xml" becomes "out\a.xml", and the temporary copy is
			// "out\a.xml_".
			string xmlFile = pathToXmlFile + "_";

			// The original is moved aside first, so the writer can recreate the original path
			// while the reader reads the copy.
			File.Move(pathToXmlFile, xmlFile);

			using (var r = XmlReader.Create(xmlFile, readerSettings))
			using (var w = XmlWriter.Create(pathToXmlFile, writerSettings))
			{
				w.WriteNode(r, true);
			}

			File.Delete(xmlFile);
		}

		public static byte[] FormatXml(Stream stream)
		{
			var readerSettings = new XmlReaderSettings { IgnoreWhitespace = true };
			var writerSettings = new XmlWriterSettings { Indent = true, IndentChars = "\t", Encoding = new System.Text.UTF8Encoding(false) };

			var memoryStream = new MemoryStream();

			using (var r = XmlReader.Create(stream, readerSettings))
			using (var w = XmlWriter.Create(memoryStream, writerSettings))
			{
				w.WriteNode(r, true);
			}

			// MemoryStream.ToArray still returns the data after the writer has closed the stream.
			return memoryStream.ToArray();
		}

		private static bool RunningFromTests()
		{
			var st = new System.Diagnostics.StackTrace();
			if (st.GetFrame(st.FrameCount - 1).GetMethod().DeclaringType.Name.Contains("Test"))
				return true;
			return false;
		}
	}
}
