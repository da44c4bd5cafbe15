using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
    /// <summary>
    /// Text helpers over raw tag strings as the tag parser hands them out ("&lt;text:span
    /// text:style-name=\"T1\"&gt;"), and over the XML escaping of text.
    /// </summary>
    internal static class StringHelper
    {
        /// <summary>
        /// The value of the attribute in the tag text, unescaped, or the default when the tag has none.
        /// </summary>
        public static string AttributeValue(string tagText, string attributeName, string defaultValue = null)
        {
            int start, end;
            if (!FindAttributeValue(tagText, attributeName, out start, out end))
            {
                return defaultValue;
            }
            return TextToXmlTags(tagText.Substring(start, end - start));
        }

        /// <summary>
        /// Sets the attribute to the value, adding it before the end of the start tag when the tag
        /// has none.
        /// </summary>
        public static string ReplaceAttribute(string tagText, string attributeName, string value)
        {
            string escaped = XmlTagsToText(value ?? string.Empty);
            int start, end;
            if (FindAttributeValue(tagText, attributeName, out start, out end))
            {
                return tagText.Substring(0, start) + escaped + tagText.Substring(end);
            }
            int close = IsClosedTag(tagText) ? tagText.LastIndexOf("/>", StringComparison.Ordinal) : tagText.IndexOf('>');
            if (close < 0)
            {
                close = tagText.Length;
            }
            return tagText.Substring(0, close) + " " + attributeName + "=\"" + escaped + "\"" + tagText.Substring(close);
        }

        /// <summary>
        /// Replaces what stands between the start tag (found by its prefix) and the end tag.
        /// </summary>
        public static string ReplaceValue(string text, string startTagPrefix, string endTag, string value)
        {
            int tagStart = text.IndexOf(startTagPrefix, StringComparison.Ordinal);
            if (tagStart < 0)
            {
                return text;
            }
            int contentStart = text.IndexOf('>', tagStart) + 1;
            int contentEnd = text.IndexOf(endTag, contentStart, StringComparison.Ordinal);
            if (contentStart <= 0 || contentEnd < 0)
            {
                return text;
            }
            return text.Substring(0, contentStart) + XmlTagsToText(value) + text.Substring(contentEnd);
        }

        /// <summary>
        /// True for an empty-element tag ("&lt;text:s/&gt;").
        /// </summary>
        public static bool IsClosedTag(string tagText)
        {
            return tagText != null && tagText.TrimEnd().EndsWith("/>", StringComparison.Ordinal);
        }

        /// <summary>
        /// The characters from start to end, both included.
        /// </summary>
        public static string Cut(string text, int start, int end)
        {
            if (end < start)
            {
                return string.Empty;
            }
            return text.Substring(start, end - start + 1);
        }

        /// <summary>
        /// The length of the text as it reads, each character reference counting as one.
        /// </summary>
        public static int GetLength(string text)
        {
            return TextToXmlTags(text ?? string.Empty).Length;
        }

        /// <summary>
        /// Escapes text for XML content and attribute values.
        /// </summary>
        public static string XmlTagsToText(string text)
        {
            if (text == null)
            {
                return null;
            }
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// Turns XML character references back into the characters.
        /// </summary>
        public static string TextToXmlTags(string text)
        {
            if (text == null || text.IndexOf('&') < 0)
            {
                return text;
            }
            return System.Net.WebUtility.HtmlDecode(text);
        }

        /// <summary>
        /// The pairs as an attribute list: " key=\"value\"" for each.
        /// </summary>
        public static string MetaDataToAttributeList(IEnumerable<KeyValuePair<string, string>> metaData)
        {
            var builder = new StringBuilder();
            foreach (var pair in metaData)
            {
                builder.Append(' ').Append(pair.Key).Append("=\"").Append(XmlTagsToText(pair.Value)).Append('"');
            }
            return builder.ToString();
        }

        public static float ToFloat(string value)
        {
            return float.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static bool StartsWithAny(this string text, IEnumerable<string> prefixes)
        {
            return prefixes.Any(p => text.StartsWith(p, StringComparison.Ordinal));
        }

        private static bool FindAttributeValue(string tagText, string attributeName, out int start, out int end)
        {
            start = end = -1;
            if (string.IsNullOrEmpty(tagText))
            {
                return false;
            }
            int tagEnd = tagText.IndexOf('>');
            if (tagEnd < 0)
            {
                tagEnd = tagText.Length;
            }
            int position = 0;
            while ((position = tagText.IndexOf(attributeName + "=", position, StringComparison.Ordinal)) >= 0 && position < tagEnd)
            {
                int after = position + attributeName.Length + 1;
                if (char.IsWhiteSpace(tagText[position - 1]) && after < tagText.Length && (tagText[after] == '"' || tagText[after] == '\''))
                {
                    char quote = tagText[after];
                    start = after + 1;
                    end = tagText.IndexOf(quote, start);
                    return end >= 0;
                }
                position = after;
            }
            return false;
        }
    }
}
