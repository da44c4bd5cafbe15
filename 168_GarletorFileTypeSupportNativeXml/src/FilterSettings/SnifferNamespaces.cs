using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The namespace URIs by which the sniffer recognizes a file type.
    /// </summary>
    public class SnifferNamespaces
    {
        public List<string> Namespaces { get; } = new List<string>();

        public void Add(string namespaceUri)
        {
            Namespaces.Add(namespaceUri);
        }
    }
}
