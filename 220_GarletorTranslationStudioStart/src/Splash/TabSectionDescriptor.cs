/*
 * Reads one section element into its id attribute, name, thumb, uri, intro, extra and item list.
 * The markup fields keep their inner XML with line breaks and tabs removed, while thumb and uri
 * take plain text.
 */
using System.Collections.Generic;
using System.Xml;

namespace Garletor.TranslationStudio.Start.Splash
{
    public class TabSectionDescriptor
    {
        internal TabSectionDescriptor(XmlNode section)
        {
            // The id attribute is optional. When it is absent the id becomes an empty string,
            // which makes NoItemsLayoutBuilder leave out the id attributes.
            Id = section.Attributes != null && section.Attributes.GetNamedItem("id") != null ? section.Attributes.GetNamedItem("id").Value : string.Empty;

            // Each of these child elements, including items, is required; a missing one throws
            // when its content is read.
            Name = XmlHelper.CleanXml(section.SelectSingleNode("name").InnerXml);
            Thumb = section.SelectSingleNode("thumb").InnerText;
            Uri = section.SelectSingleNode("uri").InnerText;
            Intro = XmlHelper.CleanXml(section.SelectSingleNode("intro").InnerXml);
            Extra = XmlHelper.CleanXml(section.SelectSingleNode("extra").InnerXml);

            Items = new List<TabItemDescriptor>();

            // Every element child of items becomes an item; comments and other nodes are skipped.
            foreach (XmlNode itemXml in section.SelectSingleNode("items").ChildNodes)
            {
                if (itemXml.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                Items.Add(new TabItemDescriptor(itemXml));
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
