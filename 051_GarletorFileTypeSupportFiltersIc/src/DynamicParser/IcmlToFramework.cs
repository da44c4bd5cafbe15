using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Filters.Icml.Writer;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// Turns ICML values into what the framework shows: attribute values into text, hyperlinks into formatting tags.
    /// <see cref="FrameworkToIcml"/> does the reverse.
    /// </summary>
    internal static class IcmlToFramework
    {
        private static readonly Regex CharacterReference = new Regex("&#(x[0-9A-Fa-f]+|[0-9]+);", RegexOptions.Compiled);

        private static readonly string[] CommonLinkPrefixes = { "http://", "https://", "ftp://", "mailto:", "www." };

        /// <summary>
        /// Replaces numeric character references ("&amp;#x9;", "&amp;#160;") by the characters they stand for.
        /// </summary>
        public static string ReplaceUnicodeCharacters(string value)
        {
            return CharacterReference.Replace(value, match =>
            {
                string number = match.Groups[1].Value;
                int code = number[0] == 'x'
                    ? int.Parse(number.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                    : int.Parse(number, NumberStyles.None, CultureInfo.InvariantCulture);
                return char.ConvertFromUtf32(code);
            });
        }

        /// <summary>
        /// The text an attribute value stands for: entities and character references decoded.
        /// </summary>
        public static string ConvertAttribute(string attributeValue)
        {
            if (string.IsNullOrEmpty(attributeValue))
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder(ReplaceUnicodeCharacters(attributeValue));
            sb.Replace("&lt;", "<");
            sb.Replace("&gt;", ">");
            sb.Replace("&quot;", "\"");
            sb.Replace("&apos;", "'");
            // Last, so that "&amp;lt;" gives "&lt;".
            sb.Replace("&amp;", "&");
            return sb.ToString();
        }

        /// <summary>
        /// The text held in the value attribute of the filter's own tags, written by
        /// <see cref="FrameworkToIcml.EncodeSpecialSigns"/> and <see cref="FrameworkToIcml.TextToXmlTags"/>.
        /// </summary>
        public static string DecodeSpecialSigns(string value)
        {
            return ConvertAttribute(value);
        }

        /// <summary>
        /// The text of a cross-reference source as a value attribute.
        /// </summary>
        public static string CreateValueAttribute(string crossReferenceText)
        {
            return (crossReferenceText ?? string.Empty).Replace("\"", "&quot;");
        }

        /// <summary>
        /// The hyperlink tag for a hyperlink text source (given by its start tag): its value is the URL of the
        /// hyperlink's destination, and its style name the destination's unique key, by which the writer finds the
        /// translated URL again. The destination counts as used from now on.
        /// </summary>
        public static FormattingDescription CreateHyperlinkDescription(string hyperlinkSource, StylesManager styleManager)
        {
            var destination = styleManager.GetHyperlinkManager().UseDestination(hyperlinkSource);
            string url = destination == null ? string.Empty : destination.Url;
            string key = destination == null ? string.Empty : destination.UniqueKey;
            string fullTag = string.Format(CultureInfo.InvariantCulture, "<hyperlink id=\"{0}\" value=\"{1}\">",
                key, FrameworkToIcml.TextToXmlTags(FrameworkToIcml.EncodeSpecialSigns(ConvertAttribute(url))));
            return new FormattingDescription(null, fullTag, key) { CloseTag = "</hyperlink>" };
        }

        /// <summary>
        /// Whether the URL is given for translation under the settings: none, all, or those of the common kinds
        /// (web, FTP and mail addresses).
        /// </summary>
        public static bool IsLinkNeedsLocalization(string url, CommonSettings settings)
        {
            switch (settings.HyperlinkExtractMode)
            {
                case HyperlinkExtractionType.All:
                    return true;
                case HyperlinkExtractionType.Common:
                    foreach (var prefix in CommonLinkPrefixes)
                    {
                        if (url.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                    return false;
                default:
                    return false;
            }
        }
    }
}
