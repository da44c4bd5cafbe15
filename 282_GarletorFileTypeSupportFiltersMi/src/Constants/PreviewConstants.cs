/*
 * Numeric and string values for the preview, most of them named after Word object model
 * enumerations such as story types, page-fit modes and highlight color indexes.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    /// <summary>
    /// Contains constants that are used by the Preview.
    /// </summary>
    internal static class PreviewConstants
    {
        public const string HtmlExtension = ".html";
        public const string SegStartPrefix = "SEGSTART";
        public const string SegEndPrefix = "SEGEND";

        /// <summary>
        /// In Word range text, a paragraph mark appears as a carriage return.
        /// </summary>
        public const string NewParagraph = "\r";

        /// <summary>
        /// Every percentage in the ZoomMode enum is a multiple of this value: 25, 50, 75 and 100.
        /// </summary>
        public const int PercentModifier = 25;

        public const int AllowOnlyRevisions = 3;

        /// <summary>
        /// These match Word's page-fit values, where 1 means full page and 2 means best fit.
        /// </summary>
        public const int PageFitFullPage = 1;
        public const int PageFitBestFit = 2;

        /// <summary>
        /// A negative count moves a range backwards; together with WdCharacter, this moves it back
        /// by one character.
        /// </summary>
        public const int MoveBackwardCharacters = -1;
        public const int WdDoNotSaveChanges = 0;
        public const int WdCharacter = 1;
        
        #region Story ranges constants
        
        /// <summary>
        /// These follow Word's story type numbering from 1 to 17; the gap-free sequence lets each
        /// story be told apart by its integer alone.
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

        #endregion
        /// <summary>
        /// Yellow highlight color : 7.
        /// </summary>
        public const int DefaultWdHighlightColorIndex = 7;
        
        /// <summary>
        /// DarkYellow highlight color : 14.
        /// </summary>
        public const int AlternateWdHighlightColorIndex = 14;
        
        /// <summary>
        /// No highlight color : 0.
        /// </summary>
        public const int NoWdHighlightColorIndex = 0;
    };
}
