/*
 * Builds string.Format templates for XML end tags, open start tags, empty tags and attributes by
 * joining single-character strings with numbered format placeholders.
 */
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class XmlTagConstants
    {
        private static readonly string StartTagString =
            '<'.ToString(CultureInfo.InvariantCulture);

        private static readonly string EqualSignString =
            '='.ToString(CultureInfo.InvariantCulture);

        private static readonly string QuoteString =
            '"'.ToString(CultureInfo.InvariantCulture);

        public static readonly string EndTagString =
            '>'.ToString(CultureInfo.InvariantCulture);

        public static readonly string SlashString =
            '/'.ToString(CultureInfo.InvariantCulture);

        private static string FormatPlaceholder(int position = 0)
        {
            return "{" + position + "}";
        }

        /// <summary>
        /// Static field initializers run before this body, so the single-character strings are
        /// already set when they are joined. With the default position 0, the results are
        /// &lt;/{0}&gt;, &lt;{0}, {0}="{1}" and &lt;{0}/&gt;.
        /// </summary>
        static XmlTagConstants()
        {
            EndTagFormat = StartTagString + SlashString + FormatPlaceholder() + EndTagString;
            BeginTagFormat = StartTagString + FormatPlaceholder();
            AttributeFormat = FormatPlaceholder() + EqualSignString + QuoteString + FormatPlaceholder(1) + QuoteString;
            EmptyTagFormat = StartTagString + FormatPlaceholder() + SlashString + EndTagString;
        }

        public static readonly string EndTagFormat;

        /// <summary>
        /// Leaves the tag open: string.Format(BeginTagFormat, "w:sdt") gives &lt;w:sdt with no
        /// closing bracket.
        /// </summary>
        public static readonly string BeginTagFormat;

        /// <summary>
        /// string.Format(AttributeFormat, "w:val", "x") gives w:val="x". The value is inserted
        /// exactly as passed, with no escaping.
        /// </summary>
        public static readonly string AttributeFormat;

        public static readonly string EmptyTagFormat;
    }
}
