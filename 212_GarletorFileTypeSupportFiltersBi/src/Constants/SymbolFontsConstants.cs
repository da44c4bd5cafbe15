/*
 * Lists the font names treated as symbol fonts, along with the format, display text and metadata
 * key for symbol placeholders; PlaceholderContentFormat takes the font name as {0} and the symbol
 * value as {1}.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Constants
{
    internal static class SymbolFontsConstants
    {
        public const string PlaceholderContentFormat = @"<symbol font=""{0}"" value=""{1}""/>";
        public const string PlaceholderDisplayText = @"symbol";
        public const string SymbolFontMetaKey = "Symbol";

        public static readonly IReadOnlyCollection<string> SymbolFonts = new List<string>
        {
            @"Wingdings",
            @"Wingdings 2",
            @"Wingdings 3",
            @"Webdings",
            @"Symbol",
            @"MT Extra",
            @"MS Outlook",
            @"Bookshelf Symbol 7",
            @"Marlett",
            @"MS Reference Specialty"
        };
    }
}
