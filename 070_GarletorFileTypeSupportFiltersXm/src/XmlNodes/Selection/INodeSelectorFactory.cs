using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection
{
    /// <summary>
    /// Creates an INodeSelector instances for a given input stream and encoding.
    /// </summary>
    public interface INodeSelectorFactory
    {
        /// <summary>
        /// Creates a node selector instance.
        /// </summary>
        /// <param name="inputStream">The input stream to use as a data source.</param>
        /// <param name="encoding">The encoding info for the given stream. Cannot be null.</param>
        /// <param name="xmlNamespaces">The namespaces to use for the node selector.</param>
        /// <returns>The selector instance. Never null.</returns>
        INodeSelector CreateNodeSelector(Stream inputStream, Encoding encoding, IEnumerable<XmlNamespace> xmlNamespaces);
    }
}
