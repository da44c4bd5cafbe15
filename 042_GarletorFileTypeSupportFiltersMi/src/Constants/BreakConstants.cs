/*
 * Holds the WordprocessingML names for break markup (the w:br element, its w:type attribute and
 * the w:cr element) and a table that maps each break type value to the text used to display it.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    #region Using directives

    using System.Collections.Generic;

    #endregion

    /// <summary>
    ///     Contains constants used by the MicrosoftOfficeWordFilter pertaining to break markup
    /// </summary>
    internal static class BreakConstants
    {
        #region Public Static Constants

        // ReSharper disable InconsistentNaming
        public const string Break = "w:br";
        public const string BreakType = "w:type";
        public const string ColumnBreakType = "column";
        public const string CarriageReturn = "w:cr";
        public const string PageBreakType = "page";
        private const string TextWrappingBreakType = "textWrapping";
        // ReSharper restore InconsistentNaming

        private const string PageBreakDisplayText = "page";
        private const string ColumnBreakDisplayText = "column";
        private const string TextWrappingDisplayText = "textWrapping";

        /// <summary>
        /// Keys are w:type values and each display text equals its key, so BreakTags["page"]
        /// returns "page"; a type not in the three entries makes the indexer throw
        /// KeyNotFoundException and TryGetValue return false.
        /// </summary>
        public static readonly Dictionary<string, string> BreakTags = new Dictionary<string, string>
        {
            {
                PageBreakType, PageBreakDisplayText
            },
            {
                ColumnBreakType, ColumnBreakDisplayText
            },
            {
                TextWrappingBreakType, TextWrappingDisplayText
            }
        };

        #endregion
    }
}
