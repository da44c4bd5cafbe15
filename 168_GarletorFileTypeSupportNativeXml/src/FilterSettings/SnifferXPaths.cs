using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// XPath expressions by which the sniffer recognizes a file type: a file matches when one
    /// selects a node.
    /// </summary>
    public class SnifferXPaths
    {
        public List<string> XPaths { get; } = new List<string>();

        public void Add(string xpath)
        {
            XPaths.Add(xpath);
        }
    }
}
