/*
 * Builds the XPath selector over the document in the stream, binding the given namespace prefixes;
 * a null encoding leaves detection to the byte order mark.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	public class XPathNodeSelectorFactory : IXPathNodeSelectorFactory
	{
		public IXPathNodeSelector CreateNodeSelector(Stream inputStream, Encoding encoding, IEnumerable<XmlNamespace> xmlNamespaces)
		{
			return new XPathNodeSelector(inputStream, encoding, xmlNamespaces);
		}
	}
}
