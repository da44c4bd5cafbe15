/*
 * Forward methods decode references in text read from markup, and the URI variant also removes
 * percent-escapes. Backward methods escape text again, either for element content, for attribute
 * values or, by way of XText, for relationship addresses.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Turns character and entity references of the markup into characters and back.
    /// </summary>
    internal class EntityConversionService
    {
        /// <summary>
        /// Matches from an '&amp;' up to the first ';' after it, for example "&amp;amp;" or
        /// "&amp;#x41;"; an '&amp;' with no ';' after it is not matched.
        /// </summary>
        private const string EntityPattern = @"\&([^;]*)\;";
        private static readonly char[] PredefinedCharactersWithoutQuote = { '&', '<', '>' };
        private static readonly char[] PredefinedCharacters = { '&', '<', '>', '"' };

        /// <summary>
        /// "a&amp;amp;b&amp;#x41;" gives "a&amp;bA"; text without references is returned as it is.
        /// </summary>
        public virtual string ForwardEntityConversion(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            // Each match is decoded by HtmlDecode, which leaves entity names it does not know as
            // they are.
            return Regex.Replace(text, EntityPattern, match => System.Web.HttpUtility.HtmlDecode(match.Value));
        }

        public virtual string ForwardUriConversion(string uri)
        {
            // Entities are decoded before percent-escapes are removed, so "a%20b&amp;c" becomes "a
            // b&c".
            return Uri.UnescapeDataString(ForwardEntityConversion(uri));
        }

        /// <summary>
        /// Escapes a translated address for the relationship markup; the scheme is put before it.
        /// </summary>
        public virtual string BackwardUriConversion(string uri, string uriProtocolScheme = "")
        {
            var uriWithScheme = uriProtocolScheme + uri;
            // If scheme plus address parse as an absolute URI, its normalized AbsoluteUri is used;
            // otherwise only the address part is escaped, so "a b" becomes "a%20b".
            var convertedUri = System.Uri.TryCreate(uriWithScheme, UriKind.Absolute, out var absoluteUri)
                ? absoluteUri.AbsoluteUri
                : uriProtocolScheme + Uri.EscapeUriString(uri);

            return BackwardXmlEscapeConversion(convertedUri);
        }

        /// <summary>
        /// Escapes '&amp;', '&lt;' and '&gt;' for element content.
        /// </summary>
        public virtual string BackwardEntityConversion(string text)
        {
            return BackwardEntityConversion(text, PredefinedCharactersWithoutQuote);
        }

        /// <summary>
        /// Escapes '&amp;', '&lt;', '&gt;' and '"' for an attribute value.
        /// </summary>
        public virtual string BackwardEntityConversionInAttributes(string text)
        {
            return BackwardEntityConversion(text, PredefinedCharacters);
        }

        public virtual string BackwardXmlEscapeConversion(string text)
        {
            // Serializing an XText escapes '&', '<' and '>' but not quotes, since quotes need no
            // escaping in element text.
            return new XText(text).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Escapes in a single pass, so text that already holds "&amp;amp;" becomes
        /// "&amp;amp;amp;"; null or empty text gives an empty string.
        /// </summary>
        private static string BackwardEntityConversion(string text, char[] charactersToEscape)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var builder = new StringBuilder(text.Length);
            foreach (var character in text)
            {
                if (!charactersToEscape.Contains(character))
                {
                    builder.Append(character);
                    continue;
                }

                switch (character)
                {
                    case '&':
                        builder.Append("&amp;");
                        break;
                    case '<':
                        builder.Append("&lt;");
                        break;
                    case '>':
                        builder.Append("&gt;");
                        break;
                    case '"':
                        builder.Append("&quot;");
                        break;
                }
            }

            return builder.ToString();
        }
    }
}
