/*
 * Creates a node reader over an input stream in a given encoding and also takes the
 * disableUndecalredEntityCheck flag.
 */
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader
{
    public interface IXmlNodeReaderFactory
    {
        IXmlNodeReader CreateReader(Stream inputStream, Encoding encoding, bool disableUndecalredEntityCheck);
    }
}
