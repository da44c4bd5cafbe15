/*
 * Creates a node writer over an output stream from an encoding, a text encoder and a text location
 * tracker.
 */
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Writer
{
	public interface IXmlNodeWriterFactory
	{
		IXmlNodeWriter Create(Stream outputStream, Encoding encoding, TextEncoder textEncoder, TextLocationTracker textLocationTracker);
	}
}
