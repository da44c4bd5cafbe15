/*
 * Builds composite format strings for writing XML tags and attributes as text, meant for
 * string.Format, along with plain tag and CDATA delimiters.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Constants
{
    internal static class XmlTagConstants
    {
        private const string Quote = "\"";
        private const string StartTag = "<";
        private const string EqualSign = "=";

        public const string EndTag = ">";
        public const string Slash = "/";
        public const string Whitespace = " ";

        public const string CDataStart = "<![CDATA[";
        public const string CDataEnd = "]]>";

        /// <summary>
        /// Returns the placeholder text for an argument index; position 1 gives "{1}", and the
        /// default of 0 gives "{0}".
        /// </summary>
        private static string FormatPlaceholder(int position = 0)
        {
            return "{" + position + "}";
        }

        /// <summary>
        /// Produces "&lt;{0}" with no closing "&gt;", so attributes and then EndTag or Slash +
        /// EndTag can be appended.
        /// </summary>
        public static readonly string BeginTagFormat = StartTag + FormatPlaceholder();
        /// <summary>
        /// Produces {0}="{1}", with the attribute name first and its value in double quotes.
        /// </summary>
        public static readonly string AttributeFormat = FormatPlaceholder() + EqualSign + Quote + FormatPlaceholder(1) + Quote;
        /// <summary>
        /// Produces "&lt;/{0}", which still needs EndTag appended to close the tag.
        /// </summary>
        public static readonly string EndTagFormat = StartTag + Slash + FormatPlaceholder();
    }
}
