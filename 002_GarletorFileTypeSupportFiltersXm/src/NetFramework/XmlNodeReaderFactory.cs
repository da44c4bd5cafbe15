using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	public class XmlNodeReaderFactory : IXmlNodeReaderFactory
	{
		/// <summary>
		/// Entity references reach the reader as entity markers (the filter escapes them first), so
		/// an undeclared entity never stops it; the flag asks for nothing more.
		/// </summary>
		public IXmlNodeReader CreateReader(Stream inputStream, Encoding encoding, bool disableUndecalredEntityCheck)
		{
			return new XmlNodeReader(inputStream, encoding);
		}
	}
}
