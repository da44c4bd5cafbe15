/*
 * Parses one section element into read-only values: an optional id attribute, the name, thumb,
 * uri, intro and extra texts, and items built from the children of its items element. Name, intro
 * and extra keep their inner markup, with CRLF pairs and tabs stripped.
 */
using System.Collections.Generic;
using System.Xml;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    public class TabSectionDescriptor
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TabSectionDescriptor"/> class.
        /// </summary>
        internal TabSectionDescriptor(XmlNode section)
        {
            // An absent id attribute gives an empty string, which leaves the rendered HTML without
            // id attributes.
            Id = section.Attributes != null && section.Attributes.GetNamedItem("id") != null
                         ? section.Attributes.GetNamedItem("id").Value
                         : string.Empty;
            // The name, thumb, uri, intro, extra and items children are required. A missing one
            // yields null from SelectSingleNode and the constructor throws.
            Name = XmlHelper.CleanXml(section.SelectSingleNode("name").InnerXml);
            Thumb = section.SelectSingleNode("thumb").InnerText;
            Uri = section.SelectSingleNode("uri").InnerText;
            Intro = XmlHelper.CleanXml(section.SelectSingleNode("intro").InnerXml);
            Extra = XmlHelper.CleanXml(section.SelectSingleNode("extra").InnerXml);
            Items = new List<TabItemDescriptor>();
            // Every element child becomes an item; comments and other nodes are skipped.
            foreach (XmlNode node in section.SelectSingleNode("items").ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                Items.Add(new TabItemDescriptor(node));
            }
        }

        public string Id { get; private set; }

        public string Name { get; private set; }
        
        public string Thumb { get; private set; }
        
        public string Uri { get; private set; }
        
        public string Intro { get; private set; }

        public string Extra { get; private set; }

        public IList<TabItemDescriptor> Items { get; private set; }
    }
}
