/*
 * Converts between the inner text of a start tag, such as b class="x", and an element name plus
 * its list of name/value attribute pairs. GetQuickTagElementData parses text into an instance
 * through an XmlReader. GetQuickTagElementText writes an instance back out as the same kind of
 * text through an XmlTextWriter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
    public class QuickTagElementData
    {
        /// <summary>
        /// Stores the attribute sequence reference as given; it is enumerated again each time
        /// GetQuickTagElementText runs.
        /// </summary>
        public QuickTagElementData(string elementName,
            IEnumerable<QuickTagAttributeData> attributes)
        {
            ElementName = elementName;
            Attributes = attributes;
        }

        public string ElementName { get; private set; }

        public IEnumerable<QuickTagAttributeData> Attributes { get; private set; }

        /// <summary>
        /// The tag text has no angle brackets, so it is wrapped into a start and end tag that an
        /// XML reader accepts. For example, b class="x" becomes &lt;b class="x"&gt;&lt;/b&gt;, with
        /// the end tag named by the text before the first space.
        /// </summary>
        public static QuickTagElementData GetQuickTagElementData(string elementText)
        {
            if (elementText == null) throw new ArgumentNullException("elementText");

            //workaround for parsing xml attributes: make it valid xml...
            var wrapped = "<" + elementText.Trim() + "></" + (elementText.Trim().Contains(" ")
                                                                  ? elementText.Trim().Substring(0,
                                                                                                 elementText.IndexOf(" "))
                                                                  : elementText.Trim()) + ">";

            // Auto conformance lets the reader accept this single-element fragment.
            var xrs = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Auto };

            using (var xr = XmlReader.Create(new StringReader(wrapped), xrs))
            {
                // Any reader error, including the empty-text FormatException thrown inside this
                // block, reaches callers as a FormatException that wraps the original.
                try
                {
                    if (!xr.Read()) throw new FormatException("empty element text");
                }
                catch (Exception ex)
                {
                    throw new FormatException("could not parse element text", ex);
                }

                if (xr.NodeType != XmlNodeType.Element) throw new FormatException("expected element!");

                var elementName = xr.Name;

                // With no attributes an empty list is returned, not null.
                if (!xr.HasAttributes) return new QuickTagElementData(elementName, new List<QuickTagAttributeData>());

                var attributes = new List<QuickTagAttributeData>();

                while (xr.MoveToNextAttribute())
                {
                    attributes.Add(new QuickTagAttributeData(xr.Name, xr.Value));
                }

                return new QuickTagElementData(elementName, attributes);
            }
        }

        /// <summary>
        /// Returns QuickTagElement as XML string
        /// </summary>
        public string GetQuickTagElementText()
        {
            var sb = new System.Text.StringBuilder();

            // Namespaces is off, so a name with a prefix and colon is written as given rather than
            // resolved against declared namespaces.
            using (var xtw = new XmlTextWriter(new StringWriter(sb))
            {
                Namespaces = false
            })
            {
                xtw.WriteStartElement(ElementName);

                foreach (var att in Attributes)
                {
                    xtw.WriteAttributeString(att.Name, att.Value);
                }
            }

            var xmlTag = sb.ToString();
            // Disposing the writer closes the open element as an empty tag, e.g. <b class="x" />.
            // Dropping the first character and the last two, then trimming, leaves b class="x",
            // the form GetQuickTagElementData accepts.
            return xmlTag.Substring(1, xmlTag.Length - 3).Trim();
        }
    }
}
