/*
 * Shared constants for the Word filter: attribute and property key names, format strings for
 * building XML tags with String.Format, XML entities and their plain characters, percent escapes,
 * progress percentages, Open XML content type strings and font attribute prefixes. Most members
 * are const, so their values are compiled into each caller. A few are static fields: two attribute
 * names and the three progress values computed from the const percentages.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    public static class FilterConst
    {
        public const string SpaceString = " ";
        public const string OriginalFileDependencyId = "http://www.garletor.com/Garletor.FileTypeSupport.Filters.Word/OriginalFile";
        public const string VALUE_TRUE = "True";
        public const string VALUE_FALSE = "False";
        public const string ATTRIB_ITEM_ID = "id";
        /// <summary>
        /// Unlike the const fields around them, this field and the next are static, so callers read
        /// their values at run time.
        /// </summary>
        public static string ATTRIB_ITEM_AUTHOR = "author";
        public static string ATTRIB_ITEM_DATE = "date";
        public const string ATTRIB_ITEM_INITIALS = "initials";
        public const string ATTRIB_UNIQUE_ID = "uniqueid";
        public const string ATTRIB_RELATIONSHIP_ID = "rid";
        public const string ATTRIB_ITEM_TYPE = "itemtype";
        public const string ATTRIB_FILE_RELATIVE_PATH = "filerelativepath";
        public const string ATTRIB_NO_PARAGRAPH_CONTEXT = "NoParagraph";
        public const string ATTRIBSTYLECONTEXT = "StyleContext";
        public const string SpecialContext = "SpecialContext";
        public const string ContextDisplayNameSuffix = "contextdisplaynameSuffix";
        public const string ContextDisplayHeading = "HeadingContext";
        public const string ATTRIB_NO_PROCESS = "NoProcess";
        public const string ATTRIBVALREFITEM = "RefItem";
        public const string ATTRIB_VAL_YES = "Yes";
        public const string ATTRIB_VAL_NO = "No";
        /// <summary>
        /// This holds only the attribute name, the equals sign and the opening quote. The value and
        /// the closing TAG_ATTR_END quote must be appended after it.
        /// </summary>
        public const string ATTRIBID = "id=\"";
        public const string ATTRIB_TYPE = "type";
        public const string ATTRIBTOOLTIP = "tooltip";
        public const string PARAGRAPH_CONTEXT_CODE = "P";
        public const string BuildPara = "BuildPara";
        public const string IsParaContext = "ParaContext";
        public const string AttribReferenceXml = "referencexml";
        public const string DefaultShapeStyle = "DefaultShapeStyle";
        public const string ColorScheme = "ColorScheme";
        public const string SelectedFontScheme = "SelectedFontScheme";
        public const string FileRelativePath = "FileRelativePath";
        public const string ATTRIB_XPATH = "xpath";
        public const string ATTRIB_PREFIX_MAPPING = "prefixMapping";
        public const string TAG_CLOSE = ">";
        public const string TAG_OPEN = "<";
        public const string TAG_PAIRCLOSE = "</";
        public const string TAG_PLACEHOLDERCLOSE = "/>";
        public const string TAG_CLOSE_FORMAT = "</{0}>";
        public const string TAG_OPEN_FORMAT = "<{0}>";
        public const string TAG_EMPTY_FORMAT = "<{0} />";
        /// <summary>
        /// Attributes are meant to fill {1} in this format. Because TAG_ATTR_FORMAT begins with a
        /// space, formatting it with "id" and "5" gives ` id="5"`, and formatting this string with
        /// "seg" and that result gives `&lt;seg id="5"&gt;`.
        /// </summary>
        public const string TAG_OPEN_WITH_ATTR_FORMAT = "<{0}{1}>";
        public const string TAG_CLOSE_WITH_ATTR_FORMAT = "</{0}{1}>";
        public const string TAG_ATTR_FORMAT = " {0}=\"{1}\"";
        public const string TAG_PLACEHOLDER_WITH_ATTR_FORMAT = "<{0}{1}/>";
        /// <summary>
        /// Like ATTRIBID, this leaves the attribute value open, so TAG_ATTR_END must follow the
        /// value.
        /// </summary>
        public const string TAG_ATTR_START_FORMAT = "{0}=\"";
        public const string TAG_ATTR_END = "\"";
        public const string TagPlaceholderWithoutAttribFormat = "<{0}/>";
        public const string TagSegmentDispText = "segment";
        public const string TypeWordDocument = "worddocument";
        public const string TypeHeader = "header";
        public const string TypeFooter = "footer";
        public const string TypeHyperlink = "a:hlinkClick";
        /// <summary>
        /// Each of these four entities matches one plain-character constant below: &amp;amp; with
        /// &amp;, &amp;gt; with &gt;, &amp;lt; with &lt;, and &amp;quot; with the double quote.
        /// </summary>
        public const string Xmlampersand = "&amp;";
        public const string Xmlgreaterthan = "&gt;";
        public const string Xmllessthan = "&lt;";
        public const string Xmlquotation = "&quot;";
        public const string Htmlspcamper = "&";
        public const string Htmlspcgthn = ">";
        public const string Htmlspclessthn = "<";
        public const string Htmlspcquot = "\"";
        public const string Htmlspcspacequot = " \"";
        public const string Htmlspcquotspace = "\" ";
        public const string PercentString = "%";
        public const string AT_STRING = "@";
        /// <summary>
        /// These are standard URL percent-encodings: %40 for '@', %25 for '%' and %20 for a space.
        /// </summary>
        public const string EscapeAtChar = "%40";
        public const string EscapePercentChar = "%25";
        public const string EscapeSpaceChar = "%20";
        public const string IsInlineElement = "isInlineElement";
        
		public const string HasInnerParagraph = "HasInnerParagraph";

        public const string IsTagPair = "IsPairTag";
        public const string PropertyType = "Type";
        public const string IsNonTranslatable = "IsNonTranslatable";
        public const string ISCOMMONFORMATTINGTAG = "IsCommonFormattingTag";
        public const string ISPrivateUseAreaChar = "IsPrivateUseAreaChar";
        public const string IsSmartArtAndHasMixedContent = "IsSmartArtAndHasMixedContent";
        public const string IsRawContentSplitedAsMultipleContent = "IsRawContentSplittedAsMultipleContent";
        public const string IsNonXSLProcessor = "IsNonXSLProcessor";

        /// <summary>
        /// These are shares of a 100-point progress scale. The static fields below add some of them
        /// together.
        /// </summary>
        public const float PercentInitial = 1.0f;
        public const float PercentExtract = 7.0f;
        public const float PercentContentTypeAndDocumentProperties = 3.0f;
        public const float PercentThemeAndStyles = 2.0f;
        public const float PercentNotesAndComments = 4.0f;
        public const float PercentHeadersFooters = 7.0f;
        /// <summary>
        /// Static fields are initialized in the order they are written, so this line must stay
        /// above PercentTillFooters and PercentDocument, which read it. The value is 2 + 4 + 7 + 3
        /// = 16.
        /// </summary>
        public static float PercentTillComments = PercentThemeAndStyles + PercentNotesAndComments + PercentExtract + PercentContentTypeAndDocumentProperties;
        public static float PercentTillFooters = PercentTillComments + PercentHeadersFooters;
        /// <summary>
        /// With 16 from comments and 23 after footers (16 + 7), this leaves 100 - 23 = 77 for the
        /// main document.
        /// </summary>
        public static float PercentDocument = 100.0f - PercentTillFooters;
        public const float PercentDocumentCompleted = 100.0f;

        /// <summary>
        /// This string is identical to MainDocumentKey, so either constant matches the main part of
        /// a .docx.
        /// </summary>
        public const string DocxKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml";
        public const string DotmKey = "application/vnd.ms-word.template.macroEnabledTemplate.main+xml";
        public const string DotxKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.template.main+xml";
        public const string DocmKey = "application/vnd.ms-word.document.macroEnabled.main+xml";

        public const string FootnotesKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.footnotes+xml";
        public const string EndnotesKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.endnotes+xml";
        public const string CustomXmlPropertiesKey = "application/vnd.openxmlformats-officedocument.customXmlProperties+xml";
        public const string CorePropertiesKey = "application/vnd.openxmlformats-package.core-properties+xml";
        public const string ExtendedPropertiesKey = "application/vnd.openxmlformats-officedocument.extended-properties+xml";
        public const string HeaderKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.header+xml";
        public const string FooterKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.footer+xml";
        public const string CustomPropertiesKey = "application/vnd.openxmlformats-officedocument.custom-properties+xml";
        public const string ThemeKey = "application/vnd.openxmlformats-officedocument.theme+xml";
        public const string StylesKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.styles+xml";
        public const string CommentsKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.comments+xml";
        public const string MainDocumentKey = "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml";

        public const string ContextDefaultCode = "ContextDefaultCode";

        public const string FONT_ASCII = "ascii";
        public const string FONT_HANSI = "hAnsi";
        public const string FONT_COMPLEXSCRIPT = "cs";
        public const string FONT_EASTASIA = "eastAsia";

        /// <summary>
        /// Each prefix ends with an opening quote, so the font or theme name follows it up to the
        /// next quote.
        /// </summary>
        public const string FONTASCIIATTRIB = "w:ascii=\"";
        public const string FONTASCIITHEMEATTRIB = "w:asciiTheme=\"";
        public const string FONTHANSIATTRIB = "w:hAnsi=\"";
        public const string FONTHANSITHEMEATTRIB = "w:hAnsiTheme=\"";
        public const string FONTCOMPLEXSCRIPTATTRIB = "w:cs=\"";
        public const string FONTEASTASIAATTRIB = "w:eastAsia=\"";


        /// <summary>
        /// This matches a percent sign followed by exactly two hex digits, such as "%2F" or "%20",
        /// and does not match "%G1".
        /// </summary>
        public const string HexCodesRegexString = "%([a-f]|[A-F]|[0-9]){2}";

        public const string VeElement = "ve";
    
	/// <summary>
	/// The leading space lets this be appended directly after an element name inside a start tag.
	/// It declares the VeElement prefix for the markup-compatibility namespace.
	/// </summary>
	public const string VeNamespace = " xmlns:ve=\"http://schemas.openxmlformats.org/markup-compatibility/2006\"";
    }

}
