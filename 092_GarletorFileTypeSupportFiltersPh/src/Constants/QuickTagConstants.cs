namespace Garletor.FileTypeSupport.Filters.Photoshop.Constants
{
    public static class QuickTagConstants
    {
        #region Quick-Tag Constants
        /// <summary>
        /// Framework-qualified formatting tag names that switch a style off.
        /// </summary>
        public const string NoBold = "Documents.NoBold";
        public const string NoItalic = "Documents.NoItalic";
        public const string NoSubscript = "Documents.NoSubscript";
        public const string NoSuperscript = "Documents.NoSuperscript";
        /// <summary>
        /// Quick-Tag to specify to Drarovex that a specific text should be translated using german quotes "" 
        /// </summary>
        public const string GermanQuotes = "GermanQuotes";
        /// <summary>
        /// Quick-Tag to specify to Drarovex that a specific text should be translated using plain qutoes, i.e. " 
        /// </summary>
        public const string EnglishStraightQuotes = "EnglishStraightQuotes";
        /// <summary>
        /// Quick-Tag to specify to Drarovex that a specific text should be translated using french quotes «»
        /// </summary>
        public const string FrenchQuotes = "FrenchQuotes";

        /// <summary>
        /// Quick-Tag to underline a specific text
        /// </summary>
        public const string Underline = "Underline";

        /// <summary>
        /// Strike carries the Documents prefix, while Underline and the quote tags do not.
        /// </summary>
        public const string Strike = "Documents.Strike";

        #endregion //Quick-Tag Constants
    }
}
