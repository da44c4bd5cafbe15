/*
 * Defines the Word break element names, the w:type attribute, and a table that maps each known
 * w:type value of a break to the text used to display it.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class BreakConstants
    {
        internal const string Break = "w:br";
        internal const string BreakType = "w:type";
        internal const string ColumnBreakType = "column";
        internal const string CarriageReturn = "w:cr";

        /// <summary>
        /// The page and text-wrapping types are private and reachable only through BreakTags, while
        /// ColumnBreakType is also exposed directly.
        /// </summary>
        private const string PageBreakType = "page";
        private const string TextWrappingBreakType = "textWrapping";

        private const string PageBreakDisplayText = "page";
        private const string ColumnBreakDisplayText = "column";
        private const string TextWrappingDisplayText = "textWrapping";

        /// <summary>
        /// Each key maps to an identical display string, for example "page" to "page"; a w:type
        /// value not listed here has no entry.
        /// </summary>
        internal static readonly Dictionary<string, string> BreakTags = new Dictionary<string, string>
                                                            {
                                                                { PageBreakType, PageBreakDisplayText },
                                                                { ColumnBreakType, ColumnBreakDisplayText },
                                                                { TextWrappingBreakType, TextWrappingDisplayText }
                                                            };
    }
}
