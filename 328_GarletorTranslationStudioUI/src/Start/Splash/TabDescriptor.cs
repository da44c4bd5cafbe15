using System.Collections.Generic;
using System.Xml;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    /// <summary>
    /// Class for handling the definition of a tabbed control, loaded from an xml metadata file. 
    /// Used for rendering the tabbed content of the startpage.
    /// </summary>
    public class TabDescriptor
    {
        public IList<TabSectionDescriptor> Sections = new List<TabSectionDescriptor>();

        /// <summary>
        /// Initializes a new instance of <see cref="TabDescriptor"/> class.
        /// </summary>
        internal TabDescriptor(XmlLinkedNode tabNode)
        {
            // Only direct "section" children are read, in document order.
            foreach (XmlNode node in tabNode.SelectNodes("section"))
            {
                Sections.Add(new TabSectionDescriptor(node));
            }
        }
    }
}
