/*
 * Gathers the fixed strings and integer codes used by the Word preview, so every caller shares one
 * set of marker prefixes, the file extension and the numeric option values.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    internal static class WordPreviewConstants
    {
        public const string HtmlExtension = ".html";
        /// <summary>
        /// The start and end prefixes differ, so a start marker can be told from an end marker by
        /// its leading text.
        /// </summary>
        public const string SegStartPrefix = "SEGSTART";
        public const string SegEndPrefix = "SEGEND";
        /// <summary>
        /// A lone carriage return, not a CR LF pair, marks a new paragraph.
        /// </summary>
        public const string NewParagraph = "\r";
        public const int PercentModifier = 25;
        public const int AllowOnlyRevisions = 3;
        public const int PageFitFullPage = 1;
        public const int PageFitBestFit = 2;
        public const int MoveBackwardCharacters = -1;
        public const int WdDoNotSaveChanges = 0;
        public const int WdCharacter = 1;
        /// <summary>
        /// The story codes run without gaps from 1 to 17, and each code names a different story
        /// kind.
        /// </summary>
        public const int WdMainTextStory = 1;
        public const int WdFootnotesStory = 2;
        public const int WdEndnotesStory = 3;
        public const int WdCommentsStory = 4;
        public const int WdTextFrameStory = 5;
        public const int WdEvenPagesHeaderStory = 6;
        public const int WdPrimaryHeaderStory = 7;
        public const int WdEvenPagesFooterStory = 8;
        public const int WdPrimaryFooterStory = 9;
        public const int WdFirstPageHeaderStory = 10;
        public const int WdFirstPageFooterStory = 11;
        public const int WFootnoteSeparatorStory = 12;
        public const int WdFootnoteContinuationSeparatorStory = 13;
        public const int WdFootnoteContinuationNoticeStory = 14;
        public const int WdEndnoteSeparatorStory = 15;
        public const int WdEndnoteContinuationSeparatorStory = 16;
        public const int WdEndnoteContinuationNoticeStory = 17;
        /// <summary>
        /// The three highlight codes are distinct, and zero is the no-highlight value.
        /// </summary>
        public const int DefaultWdHighlightColorIndex = 7;
        public const int AlternateWdHighlightColorIndex = 14;
        public const int NoWdHighlightColorIndex = 0;
    }
}
