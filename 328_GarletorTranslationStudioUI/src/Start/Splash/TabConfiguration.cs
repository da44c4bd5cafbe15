using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    /// <summary>
    /// Maps each tab name to its parsed descriptor. A missing file leaves the map empty.
    /// </summary>
    internal class TabConfiguration
    {
        public Dictionary<string, TabDescriptor> Tabs = new Dictionary<string, TabDescriptor>();

        /// <summary>
        /// Initializes a new instance of <see cref="TabConfiguration"/> class.
        /// </summary>
        public TabConfiguration(string filePath)
        {
            //Load xml files - only if the files exists
            if (File.Exists(filePath))
            {
                var xmlMetadata = new XmlDocument();
                // With no resolver, external entities and DTDs are not fetched while loading.
                xmlMetadata.XmlResolver = null;
                xmlMetadata.Load(filePath);
                foreach (XmlLinkedNode node in xmlMetadata.GetElementsByTagName("tab"))
                {
                    // When two tabs share a name, the later one replaces the earlier; a tab
                    // without a name attribute throws.
                    Tabs[node.Attributes.GetNamedItem("name").Value] = new TabDescriptor(node);
                }
            }
        }
    }
}
