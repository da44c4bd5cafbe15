/*
 * Constants for showing characters in symbol fonts as placeholders: a metadata key, a content
 * format that takes a font name and a value, the placeholder's display text, and the font names
 * treated as symbol fonts.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Visio.Constants
{
    internal static class SymbolFontsConstants
    {
        public const string SymbolCharacterMetadataKey = "SymbolCharacter";

        public const string PlaceholderContentFormat = @"<symbol font=""{0}"" value=""{1}""/>";

        public const string PlaceholderDisplayText = @"symbol";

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
