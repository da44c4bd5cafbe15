/*
 * Describes one tab parsed from XML: each direct section child of the tab node becomes a
 * TabSectionDescriptor, kept in document order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Garletor.TranslationStudio.Start.Splash
{
    public class TabDescriptor
    {
        public IList<TabSectionDescriptor> Sections = new List<TabSectionDescriptor>();

        internal TabDescriptor(XmlLinkedNode tabNode)
        {
            // Get each of the sections
            foreach (XmlNode sectionXml in tabNode.SelectNodes("section"))
            {
                Sections.Add(new TabSectionDescriptor(sectionXml));
            }
        }
    }
}
