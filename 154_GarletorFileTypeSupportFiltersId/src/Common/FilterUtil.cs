using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    /// <summary>
    /// Text helpers of the filter: escaping for tag content, symbol placeholders and style names.
    /// </summary>
    internal static class FilterUtil
    {
        private const string NoStyleMark = "[No ";
        private const string IdPrefix = "$ID/";

        /// <summary>
        /// The characters that are markup in XML (&amp;, &lt;, &gt;, the quote) and the tab as XML entities, so the
        /// text can stand in an attribute or element of tag content.
        /// </summary>
        public static string ConvertHTMLEntityToXMLEntity(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            return text.Replace(IdmlConstants.HTML_SPC_AMPER, IdmlConstants.XML_UNDERS_AMPER)
                .Replace(IdmlConstants.HTML_SPC_LESSTHN, IdmlConstants.XML_UNDERS_LESSTHN)
                .Replace(IdmlConstants.HTML_SPC_GRTHN, IdmlConstants.XML_UNDERS_GRTHN)
                .Replace(IdmlConstants.HTML_SPC_QUOT, IdmlConstants.XML_UNDERS_QUOT)
                .Replace(IdmlConstants.HTML_SPC_TAB, IdmlConstants.XML_UNDERS_TAB);
        }

        /// <summary>
        /// The reverse of <see cref="ConvertHTMLEntityToXMLEntity"/>.
        /// </summary>
        public static string ConvertXMLEntityToCharacter(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            return text.Replace(IdmlConstants.XML_UNDERS_TAB, IdmlConstants.HTML_SPC_TAB)
                .Replace(IdmlConstants.XML_UNDERS_QUOT, IdmlConstants.HTML_SPC_QUOT)
                .Replace(IdmlConstants.XML_UNDERS_GRTHN, IdmlConstants.HTML_SPC_GRTHN)
                .Replace(IdmlConstants.XML_UNDERS_LESSTHN, IdmlConstants.HTML_SPC_LESSTHN)
                .Replace(IdmlConstants.XML_UNDERS_AMPER, IdmlConstants.HTML_SPC_AMPER);
        }

        /// <summary>
        /// The content of the placeholder a special symbol is shown with: &lt;char name="End Nested Style"/&gt;.
        /// </summary>
        public static string GetSymbolPlaceholderTagContent(string symbolName)
        {
            return string.Format(CultureInfo.InvariantCulture, IdmlConstants.INSERT_TAG_FORMAT, ConvertHTMLEntityToXMLEntity(symbolName));
        }

        /// <summary>
        /// Whether a style reference names no style ("[No character style]", "[No paragraph style]") or is empty.
        /// </summary>
        public static bool IsNoStyle(string styleReference)
        {
            return string.IsNullOrEmpty(styleReference) || styleReference.IndexOf(NoStyleMark, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// A style reference's name as a user reads it: the part after the kind ("ParagraphStyle/"), without "$ID/",
        /// with the escaped characters of the reference (%3a, %20, %25, %40) as they are.
        /// </summary>
        public static string GetStyleDisplayName(string styleReference)
        {
            if (string.IsNullOrEmpty(styleReference))
            {
                return string.Empty;
            }
            var name = styleReference;
            var kindEnd = name.IndexOf('/');
            if (kindEnd >= 0 && !name.StartsWith(IdPrefix, StringComparison.Ordinal))
            {
                name = name.Substring(kindEnd + 1);
            }
            if (name.StartsWith(IdPrefix, StringComparison.Ordinal))
            {
                name = name.Substring(IdPrefix.Length);
            }
            return name.Replace(IdmlConstants.ESCAPE_COLAN_CHARACTER, IdmlConstants.COLAN_STRING)
                .Replace(IdmlConstants.ESCAPE_SPACE_CHAR, IdmlConstants.SPACE_STRING)
                .Replace(IdmlConstants.ESCAPE_AT_CHAR, IdmlConstants.AT_STRING)
                .Replace(IdmlConstants.ESCAPE_PERCENT_CHAR, IdmlConstants.PERCENT_STRING);
        }
    }
}
