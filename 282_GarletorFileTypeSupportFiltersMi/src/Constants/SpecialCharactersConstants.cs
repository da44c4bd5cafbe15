/*
 * Collects the characters, Word element names, placeholder tags and display strings used to carry
 * hyphens, zero-width characters and breaking whitespace between document markup and placeholder
 * form. The three lookup tables are built from the constants declared above them. A table entry
 * therefore changes whenever the constant it references changes. The static readonly collections
 * are single shared Dictionary and array instances.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class SpecialCharactersConstants
    {
        public const string SpecialCharacterPlaceholder = "SpecialCharacterPlaceholder";

        public const char NoWidthOptionalBreak = '\u200C';
        public const char NoWidthNoBreak = '\u200D';

        public const char NoBreakHyphenChar = '-';
        public const char SoftBreakHyphenChar = '¬';

        public const string SoftHyphen = "w:softHyphen";
        public const string NoBreakHyphen = "w:noBreakHyphen";
        public const string SoftHyphenPlaceholder = "<char name=\"softbreakhyphen\"/>";
        public const string NoBreakHyphenPlaceholder = "<char name=\"nonbreakhyphen\"/>";

        /// <summary>
        /// The line feed character.
        /// </summary>
        public const char LineFeed = '\n';

        public const string LineFeedString = "\n";

        public const string LineFeedCode = "&#xA;";

        /// <summary>
        /// The carriage return character.
        /// </summary>
        public const char CarriageReturn = '\r';

        /// <summary>
        /// The tabulation character.
        /// </summary>
        public const char Tab = '\t';

        public const string SoftHyphenDisplayText = "¬";

        public const string NoBreakHyphenDisplayText = "‑";

        public const string SoftHyphenEntity = "<w:softHyphen/>";

        public const string NoBreakHyphenEntity = "<w:noBreakHyphen/>";

        public const string BreakEntity = "<w:br/>";

        private const string TabEntity = "<w:tab/>";

        public const string CarriageReturnEntity = "<w:cr/>";

        /// <summary>
        /// Holds exactly the two keys of Representations, so a search over text for these
        /// characters finds every character that dictionary can map.
        /// </summary>
        public static readonly char[] SpecialCharacters = { NoWidthOptionalBreak, NoWidthNoBreak };

        /// <summary>
        /// Maps each of the two zero-width characters to a RepresentationValue made of a
        /// placeholder tag string and a name; no other character is a key, so the indexer throws
        /// KeyNotFoundException for anything else.
        /// </summary>
        public static readonly Dictionary<char, RepresentationValue> Representations = new Dictionary<char, RepresentationValue>
        {
            {
                NoWidthOptionalBreak,
                new RepresentationValue("<char name=\"noWidthOptionalBreak\"/>", "NoWidthOptionalBreak")
            },
            {
                NoWidthNoBreak,
                new RepresentationValue("<char name=\"noWidthNoBreak\"/>", "NoWidthNoBreak")
            }
        };

        /// <summary>
        /// Keyed by the Word element name. Each tuple holds, in order, the placeholder tag, the
        /// display text and the self-closing Word element. For example, Item3 of the w:softHyphen
        /// entry is &lt;w:softHyphen/&gt;.
        /// </summary>
        public static readonly Dictionary<string, System.Tuple<string, string, string>> HyphenTags =
            new Dictionary<string, System.Tuple<string, string, string>>
        {
            {
                SoftHyphen,
                new System.Tuple<string, string, string>(SoftHyphenPlaceholder, SoftHyphenDisplayText, SoftHyphenEntity)
            },
            {
                NoBreakHyphen,
                new System.Tuple<string, string, string>(
                    NoBreakHyphenPlaceholder, NoBreakHyphenDisplayText, NoBreakHyphenEntity)
            }
        };

        /// <summary>
        /// Maps each of line feed, tab and carriage return to the self-closing Word element that
        /// stands for it, for example '\n' to &lt;w:br/&gt;. TabEntity is private and is reachable
        /// only through this map.
        /// </summary>
        public static readonly IDictionary<char, string> BreakingWhitespaceToTagMap = new Dictionary<char, string>
        {
             { LineFeed, BreakEntity },
             { Tab, TabEntity },
             { CarriageReturn, CarriageReturnEntity }
        };
    }
}
