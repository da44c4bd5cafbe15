/*
 * Holds the composite format strings that XmlTagBuilder fills with String.Format. Every element
 * name gets the "x:" prefix. The begin formats leave out the closing ">" so attributes can still
 * be appended. For example, BeginTextTagFormat is <x:{0} xml:space="preserve" and AttributeFormat
 * is {0}="{1}". The private character strings must be declared above the formats, because static
 * initializers run in textual order.
 */
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Utils
{
    internal static class XmlTags
    {
        private static readonly string StartTagString = '<'.ToString(CultureInfo.InvariantCulture);
        private static readonly string EqualSignString = '='.ToString(CultureInfo.InvariantCulture);
        private static readonly string QuoteString = '"'.ToString(CultureInfo.InvariantCulture);

        public static readonly string EndTagString = '>'.ToString(CultureInfo.InvariantCulture);
        public static readonly string SlashString = '/'.ToString(CultureInfo.InvariantCulture);
        public static readonly string PrefixString = 'x'.ToString(CultureInfo.InvariantCulture);
        public static readonly string SpacePreserveString = @"xml:space=""preserve""";

        public static readonly string EndTagFormat = StartTagString + SlashString + PrefixString + ":" + FormatPlaceholder() + EndTagString;
        public static readonly string BeginTextTagFormat = StartTagString + PrefixString + ":" + FormatPlaceholder() + " " + SpacePreserveString;
        public static readonly string BeginTagFormat = StartTagString + PrefixString + ":" + FormatPlaceholder();
        public static readonly string AttributeFormat = FormatPlaceholder() + EqualSignString + QuoteString + FormatPlaceholder(1) + QuoteString;
        
        /// <summary>
        /// Returns a composite-format slot, so an argument of 1 gives "{1}".
        /// </summary>
        private static string FormatPlaceholder(int position = 0)
        {
            return "{" + position + "}";
        }
    }
}
