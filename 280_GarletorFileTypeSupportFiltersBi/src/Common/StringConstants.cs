namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common
{
    /// <summary>
    /// Constants strings with a high occurance in the code.
    /// </summary>
    internal static class StringConstants
    {
        /// <summary>
        /// External file path description
        /// </summary>
        internal const string ORIGINAL_FILE_DESCRIPTION = "Original file before conversion.";

        /// <summary>
        /// Input file element.
        /// </summary>
        internal const string INPUT_FILE = "input_file";
        /// <summary>
        /// Paragraph ID element.
        /// </summary>
        internal const string PARAGRAPH_ID = "paragraphID";
        /// <summary>
        /// Sub-segment ID element.
        /// </summary>
        internal const string SUB_SEGMENT_ID = "subSegmentID";
        /// <summary>
        /// Index entry ID element.
        /// </summary>
        internal const string INDEX_ENTRY_ID = "indexEntryID";
        /// <summary>
        /// External text element.
        /// </summary>
        internal const string EXTERNAL_TEXT = "ExternalText";
        /// <summary>
        /// External text marker.
        /// </summary>
        internal const string EXTERNAL_TEXT_RUN_START = "ExternalTextRunStart";
        /// <summary>
        /// Hyperlink element.
        /// </summary>
        internal const string HYPERLINK = "hyperlink";
        /// <summary>
        /// Hyperlink ID element.
        /// </summary>
        internal const string HYPERLINK_ID = "hyperlinkID";
        /// <summary>
        /// Hyperlink anchor element.
        /// </summary>
        internal const string HYPERLINK_ANCHOR = "hyperlinkAnchor";
        /// <summary>
        /// Hyperlink tooltip element.
        /// </summary>
        internal const string HYPERLINK_TOOLTIP = "hyperlinkTooltip";
        /// <summary>
        /// Field type.
        /// </summary>
        internal const string FIELD = "field";
        /// <summary>
        /// Simple field type.
        /// </summary>
        internal const string SIMPLE_FIELD = "simple-field";
        /// <summary>
        /// SDT element type.
        /// </summary>
        internal const string SDT_ELEMENT = "sdt-element";
        /// <summary>
        /// Bookmark start element.
        /// </summary>
        internal const string BOOKMARK_START = "bm-start";
        /// <summary>
        /// Bookmark end element.
        /// </summary>
        internal const string BOOKMARK_END = "bm-end";
        /// <summary>
        /// Inline object element.
        /// </summary>
        internal const string INLINE_OBJECT = "object";

        /// <summary>
        /// Names the source path entry, kept beside the other element names so every reader and
        /// writer uses the same spelling.
        /// </summary>
        internal const string SOURCE_PATH = "sourcePath";

        /// <summary>
        /// Footnote ID element; the exact text must match between writing and reading, since
        /// lookups compare strings.
        /// </summary>
        internal const string FOOTNOTE_ID = "footnoteID";

        /// <summary>
        /// Endnote ID element, paired with the footnote ID and spelled the same way on both sides.
        /// </summary>
        internal const string ENDNOTE_ID = "endnoteID";

        /// <summary>
        /// Start of the source range; used together with the source end entry below.
        /// </summary>
        internal const string SOURCE_START = "sourceStart";

        /// <summary>
        /// End of the source range, paired with the source start entry above.
        /// </summary>
        internal const string SOURCE_END = "sourceEnd";

        /// <summary>
        /// Built once at load time from a single character, so callers share one instance instead
        /// of converting each time.
        /// </summary>
        internal static readonly string SoftBreakDisplayCharacter = '\u21B2'.ToString();
    }
}
