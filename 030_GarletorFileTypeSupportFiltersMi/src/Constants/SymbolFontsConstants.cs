using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    /// <summary>
    /// The fonts whose characters are symbols rather than letters: text in them becomes symbol
    /// placeholders.
    /// </summary>
    internal static class SymbolFontsConstants
    {
        /// <summary>
        /// Matched by exact font name as listed.
        /// </summary>
        public static readonly IReadOnlyCollection<string> SymbolFonts = new[]
        {
            "Wingdings",
            "Wingdings 2",
            "Wingdings 3",
            "Webdings",
            "Symbol",
            "MS Outlook",
            "Bookshelf Symbol 7",
            "Marlett",
            "MS Reference Specialty"
        };
    }
}
