using System;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Icml.Auxiliary
{
    /// <summary>
    /// Reads and changes the markup of single tags: attribute values, element values, numbers after a tag name.
    /// </summary>
    internal static class StringHelper
    {
        /// <summary>
        /// Descriptions of the ACE processing instructions InDesign writes for special characters.
        /// </summary>
        private static readonly Dictionary<string, string> AceDescriptions = new Dictionary<string, string>
        {
            {"3", "End Nested Style Here"},
            {"4", "Footnote Number"},
            {"7", "Indent To Here"},
            {"8", "Right Indent Tab"},
            {"18", "Current Page Number"},
            {"19", "Section Marker"},
        };

        /// <summary>
        /// The value of the attribute, or an empty string when the tag does not have it.
        /// </summary>
        public static string AttributeValue(this string tagContent, string attributeName)
        {
            return AttributeValue(tagContent, attributeName, string.Empty);
        }

        /// <summary>
        /// The value of the attribute (as written, entities not decoded), or <paramref name="defaultValue"/> when the
        /// tag does not have it. The name must stand on its own: "Name" does not match "AppliedName".
        /// </summary>
        public static string AttributeValue(this string tagContent, string attributeName, string defaultValue)
        {
            int start = IndexOfAttribute(tagContent, attributeName);
            if (start == -1)
            {
                return defaultValue;
            }

            int valueStart = start + attributeName.Length + 2;
            int valueEnd = tagContent.IndexOf('"', valueStart);
            if (valueEnd == -1)
            {
                return defaultValue;
            }

            return tagContent.Substring(valueStart, valueEnd - valueStart);
        }

        /// <summary>
        /// Sets the attribute to the value, or adds it before the end of the tag when it is not there.
        /// </summary>
        public static string ReplaceAttribute(string tagContent, string attributeName, string newValue)
        {
            int start = IndexOfAttribute(tagContent, attributeName);
            if (start != -1)
            {
                int valueStart = start + attributeName.Length + 2;
                int valueEnd = tagContent.IndexOf('"', valueStart);
                if (valueEnd != -1)
                {
                    return tagContent.Substring(0, valueStart) + newValue + tagContent.Substring(valueEnd);
                }
            }

            string attribute = string.Format(CultureInfo.InvariantCulture, " {0}=\"{1}\"", attributeName, newValue);
            int end = tagContent.EndsWith("/>", StringComparison.Ordinal) ? tagContent.Length - 2 : tagContent.LastIndexOf('>');
            return end == -1 ? tagContent + attribute : tagContent.Insert(end, attribute);
        }

        /// <summary>
        /// The value of an element written on one line, "&lt;AppliedFont type="string"&gt;Minion Pro&lt;/AppliedFont&gt;"
        /// gives "Minion Pro"; a value with no markup is returned as it is.
        /// </summary>
        public static string ExtractValue(this string text)
        {
            int start = text.IndexOf('>');
            if (start == -1)
            {
                return text;
            }

            int end = text.IndexOf('<', start + 1);
            return end == -1 ? text.Substring(start + 1) : text.Substring(start + 1, end - start - 1);
        }

        /// <summary>
        /// The number written from <paramref name="startIndex"/> on: "&lt;footnote12&gt;" from 9 gives 12; -1 when
        /// no digit stands there.
        /// </summary>
        public static int ExtractInt(string text, int startIndex)
        {
            int end = startIndex;
            while (end < text.Length && char.IsDigit(text[end]))
            {
                end++;
            }

            if (end == startIndex)
            {
                return -1;
            }

            return int.Parse(text.Substring(startIndex, end - startIndex), NumberStyles.None, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The XMP packet of the document's metadata: the x:xmpmeta element, without the CDATA section and the
        /// xpacket instructions around it.
        /// </summary>
        public static string ExtractXMLMetadata(string xmlData)
        {
            int start = xmlData.IndexOf("<x:xmpmeta", StringComparison.Ordinal);
            const string end = "</x:xmpmeta>";
            int endIndex = xmlData.LastIndexOf(end, StringComparison.Ordinal);
            if (start != -1 && endIndex > start)
            {
                return xmlData.Substring(start, endIndex + end.Length - start);
            }

            int cdata = xmlData.IndexOf("<![CDATA[", StringComparison.Ordinal);
            int cdataEnd = xmlData.LastIndexOf("]]>", StringComparison.Ordinal);
            if (cdata != -1 && cdataEnd > cdata)
            {
                return xmlData.Substring(cdata + 9, cdataEnd - cdata - 9);
            }

            return xmlData;
        }

        /// <summary>
        /// The name of the special character an ACE instruction stands for: "&lt;?ACE 7?&gt;" gives "Indent To Here".
        /// </summary>
        public static string GetAceDescription(this string aceTag)
        {
            string code = aceTag.Replace("<?ACE", string.Empty).Replace("?>", string.Empty).Trim();
            string description;
            if (AceDescriptions.TryGetValue(code, out description))
            {
                return description;
            }

            return "ACE " + code;
        }

        private static int IndexOfAttribute(string tagContent, string attributeName)
        {
            if (tagContent == null)
            {
                return -1;
            }

            string pattern = attributeName + "=\"";
            int pos = tagContent.IndexOf(pattern, StringComparison.Ordinal);
            while (pos > 0 && !char.IsWhiteSpace(tagContent[pos - 1]))
            {
                pos = tagContent.IndexOf(pattern, pos + 1, StringComparison.Ordinal);
            }

            return pos;
        }
    }
}
