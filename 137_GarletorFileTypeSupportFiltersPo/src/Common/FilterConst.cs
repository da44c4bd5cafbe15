/*
 * String constants for the PowerPoint XML filter: attribute names, markup fragments, string.Format
 * patterns, escaped and raw character pairs, and run-formatting attribute names. Every member is
 * const, so its value is copied into each calling assembly at compile time. A changed value
 * therefore takes effect only after those callers are rebuilt.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    /// <summary>
    /// FilterConst contains all constant value which is refenced and used in XML Filter.
    /// </summary>
    public static class FilterConst
    {
        //General
        public const string                SpaceString = " " ;
        /// <summary>
        /// These match the capitalisation bool.ToString() produces, so an ordinal comparison
        /// succeeds only for "True" and "False" written exactly this way.
        /// </summary>
        public const string                ValueTrue = "True";
        public const string                ValueFalse = "False";
        public const string                AttributeUniqueId = "uniqueid";
        public const string                AttributeItemType = "itemtype";
        public const string                AttributeFileRelativePath = "filerelativepath" ;
        /// <summary>
        /// Unlike its lowercase neighbours this attribute name is mixed case, and XML names are
        /// case-sensitive, so "refitem" is a different name.
        /// </summary>
        public const string                AttributeReferenceItem = "RefItem";
        /// <summary>
        /// This holds the name, the equals sign and the opening quote together, so the value and
        /// then TagAttributeEnd must follow, e.g. id="7".
        /// </summary>
        public const string                AttributeId = "id=\"" ;
        public const string                AttributeType = "type" ;

        //String Define
        public const string                TagClose = ">";
        public const string                TagOpen = "<" ;
        public const string                TagPairClose = "</" ;
        public const string                TagPlaceholderClose = "/>";
        /// <summary>
        /// These are composite patterns for string.Format. TagAttributeFormat with "type" and "x"
        /// gives type="x", and TagOpenWithAttributeFormat with "run" and that text gives &lt;run
        /// type="x"&gt;.
        /// </summary>
        public const string                TagCloseFormat = "</{0}>";
        public const string                TagOpenFormat = "<{0}>" ;
        public const string                TagOpenWithAttributeFormat = "<{0} {1}>" ;
        public const string                TagAttributeFormat = "{0}=\"{1}\"" ;
        public const string                TagPlaceholderWithAttributeFormat = "<{0} {1}/>" ;

        /// <summary>
        /// TagAttributeStartFormat, then the value, then TagAttributeEnd give the same text as
        /// TagAttributeFormat, written in pieces.
        /// </summary>
        public const string                TagAttributeStartFormat = "{0}=\"";
        public const string                TagAttributeEnd = "\"";
        public const string                TagPlaceholderWithoutAttributeFormat = "<{0}/>";
        public const string                TagSegmentDisplayText = "segment";

        /// <summary>
        /// Each XmlEntity constant is the escaped form of the HtmlEntity constant with the same
        /// suffix, and the HtmlEntity ones hold the raw characters. The ampersand has both a named
        /// form and the numeric form &amp;#38;.
        /// </summary>
        public const string                XmlEntityAmpersand = "&amp;";
        public const string                XmlEntityAmpersandUnicode = "&#38;";
        public const string                XmlEntityGreaterThan = "&gt;" ;
        public const string                XmlEntityLessThan = "&lt;" ;
        public const string                XmlEntityQuote = "&quot;";

        public const string                HtmlEntityAmpersand = "&";
        public const string                HtmlEntityGreaterThan = ">" ;
        public const string                HtmlEntityLessThan = "<" ;
        public const string                HtmlEntityQuote = "\"";

        public const string                Percentage = "%";
        /// <summary>
        /// These are percent-encoded characters in lowercase hex: %40 '@', %25 '%', %20 space, %3c
        /// '&lt;', %3e '&gt;', %22 '"'.
        /// </summary>
        public const string                EscapeAt="%40";
        public const string                EscapePercentage = "%25";
        public const string                EscapeSpace = "%20";
        public const string                EscapeLessThan = "%3c";
        public const string                EscapeGreaterThan = "%3e";
        public const string                EscapeQuote = "%22";
        /// <summary>
        /// This is %40 with its own percent sign encoded as %25, which is what encoding "%40" a
        /// second time produces.
        /// </summary>
        public const string                EscapeAtPercent = "%2540";
        /// <summary>
        /// This is a prefixed qualified name, so text that uses another prefix for the same element
        /// will not equal it.
        /// </summary>
        public const string                CheckDefaultTextStyle = "p:defaultTextStyle";
        public const string                PowerPointNamespace = "http://schemas.microsoft.com/office/powerpoint/2010/main";

        //Attribute String Define
        public const string                AttributeBold = "bold";
        public const string                AttributeItalic = "italic";
        public const string                AttributeUnderline = "underline";
        public const string                AttributePosition = "position";
        public const string                AttributeSubscript = "subscript";
        public const string                AttributeSuperscript = "superscript";
        public const string                AttributeStrikethrough = "strikethrough";
        public const string                AttributeFont = "font";
        public const string                AttributeSize = "size";
        public const string                AttributeColor = "color";

        /// <summary>
        /// These are per-script font attribute names for East Asian, complex-script and symbol
        /// fonts, alongside the general AttributeFont.
        /// </summary>
        public const string                AttributeEastAsianFont = "eafont";
        public const string                AttributeComplexScriptFont = "csfont";
        public const string                AttributeSymbolFont = "symfont";
        public const string                AttributeHyperlinkColor = "hypcolor";
        public const string                AttributeHyperlinkUnderline = "hypunderline";
        public const string                ColorScheme = "ColorScheme";
        public const string                SelectedFontScheme = "SelectedFontScheme";
        public const string                DefaultShapeStyle = "DefaultShapeStyle";

        /// <summary>
        /// string.Format(TypefaceTagFormat, "x", "y") yields the self-closing element &lt;a:x
        /// typeface="y"/&gt;.
        /// </summary>
        public const string                TypefaceTagFormat = "<a:{0} typeface=\"{1}\"/>";

        public const string                AttributeNoProcess = "NoProcess";
    }
}
