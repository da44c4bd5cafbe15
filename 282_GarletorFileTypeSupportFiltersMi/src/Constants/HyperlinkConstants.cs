namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    /// <summary>
    /// Constants used when extracting and restoring hyperlinks
    /// </summary>
    internal static class HyperlinkConstants
    {
        public const string HyperlinkStandardContextDataKey = "Hyperlink";

        /// <summary>
        /// A hyperlink target that starts with this character points to a bookmark inside the
        /// document.
        /// </summary>
        public const char BookmarkHyperlinkTargetPrefix = '#';

        public const string HyperlinkExternalFileName = "file:///";

        public const string HyperlinkMailToName = "mailto:";

        /// <summary>
        /// Query part appended after the mailto address.
        /// </summary>
        public const string HyperlinkMailSubjectName = "?subject=";

        public const string HyperlinkTypeTag = "HTYPE";

        public const string HyperlinkWordAnchorName = "w:anchor";

        public const string HyperlinkValueName = "value";

        public const string HyperlinkTooltipName = "tooltip";

        public const string HyperlinkWordTooltipName = "w:tooltip";

        /// <summary>
        /// This table contains the attribute names used in the DOCX file markup.
        /// </summary>
        public static readonly string[] HyperlinkAttributes = 
        {
            HyperlinkWordAnchorName, "w:docLocation", "w:history", "r:id", 
            "w:localName", "w:tgtFrame", HyperlinkWordTooltipName,
        };
    }
}
