/*
 * Reads a tab definition XML file once, at construction, into Tabs keyed by each tab element's
 * name attribute. A missing file leaves Tabs empty, and a repeated name keeps the last tab with
 * that name.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace Garletor.TranslationStudio.Start.Splash
{
    internal class TabConfiguration
    {
        private string _filePath;
        XmlDocument xmlDocument;
        public Dictionary<string, TabDescriptor> Tabs = new Dictionary<string, TabDescriptor>();

        public TabConfiguration(string filePath)
        {
            _filePath = filePath;
            Load();
        }

        private void Load()
        {
            if (File.Exists(_filePath))
            {
                xmlDocument = new XmlDocument();
                // A null resolver keeps external entities and DTDs from being fetched during
                // loading.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(_filePath);
                foreach (XmlLinkedNode tabNode in xmlDocument.GetElementsByTagName("tab"))
                {
                    Tabs[tabNode.Attributes.GetNamedItem("name").Value] = new TabDescriptor(tabNode);
                }
            }
        }
    }
}
