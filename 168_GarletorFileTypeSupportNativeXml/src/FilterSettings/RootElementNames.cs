using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The root element names by which the sniffer recognizes a file type.
    /// </summary>
    public class RootElementNames
    {
        public List<string> Names { get; } = new List<string>();

        public void Add(string name)
        {
            Names.Add(name);
        }

        public bool HasRootElement(string name)
        {
            return Names.Contains(name);
        }
    }
}
