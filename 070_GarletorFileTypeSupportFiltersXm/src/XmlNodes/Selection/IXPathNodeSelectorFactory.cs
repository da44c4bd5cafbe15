/*
 * Creates a disposable XPath node selector over a stream, given its encoding and the XML
 * namespaces to use.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection
{
	public interface IXPathNodeSelectorFactory
	{
		IXPathNodeSelector CreateNodeSelector(Stream inputStream, Encoding encoding, IEnumerable<XmlNamespace> xmlNamespaces);
	}
}
