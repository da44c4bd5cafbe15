/*
 * Holds one item read from XML: uri and thumb as plain text, and description as inner markup with
 * line breaks and tabs removed. A missing child element throws.
 */
using System.Xml;

namespace Garletor.TranslationStudio.Start.Splash
{
    public class TabItemDescriptor
    {
        internal TabItemDescriptor(XmlNode item)
        {
            Uri = item.SelectSingleNode("uri").InnerText;
            Thumb = item.SelectSingleNode("thumb").InnerText;
            Description = XmlHelper.CleanXml(item.SelectSingleNode("description").InnerXml);
        }

        public string Uri { get; private set; }
        public string Thumb { get; private set; }
        public string Description { get; private set; }
    }
}
