/*
 * Builds the writer that puts XML text into the output stream in the target encoding, moving the
 * shared location tracker with each write.
 */
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Writer;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	public class XmlNodeWriterFactory : IXmlNodeWriterFactory
	{
		public IXmlNodeWriter Create(Stream outputStream, Encoding encoding, TextEncoder textEncoder, TextLocationTracker textLocationTracker)
		{
			return new XmlNodeWriter(outputStream, encoding, textEncoder, textLocationTracker);
		}
	}
}
