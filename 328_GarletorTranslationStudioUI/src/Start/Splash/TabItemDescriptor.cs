/*
 * Holds one item read from an XML element. Uri and thumb are kept as plain text, and description
 * as inner XML with CRLF pairs and tabs removed.
 */
using System.Xml;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    public class TabItemDescriptor
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TabItemDescriptor"/> class.
        /// </summary>
        internal TabItemDescriptor(XmlNode item)
        {
            // If a uri, thumb or description child is missing, SelectSingleNode returns null and
            // reading its text throws.
            Uri = item.SelectSingleNode("uri").InnerText;
            Thumb = item.SelectSingleNode("thumb").InnerText;
            Description = XmlHelper.CleanXml(item.SelectSingleNode("description").InnerXml);
        }

        public string Uri { get; private set; }

        public string Thumb { get; private set; }

        public string Description { get; private set; }
    }
}
