using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    /// <summary>
    /// Special characters the Office filters share, and how they stand in bilingual content when
    /// they are kept apart from the text as placeholders.
    /// </summary>
    internal static class SharedSpecialCharactersConstants
    {
        /// <summary>
        /// The optional (soft) hyphen, U+00AD.
        /// </summary>
        public const string SoftHyphen = "\u00AD";

        /// <summary>
        /// Zero-width characters: U+200C (non-joiner) is an optional break and U+200D (joiner)
        /// prevents a break.
        /// </summary>
        public const char NoWidthOptionalBreak = '\u200C';

        public const char NoWidthNoBreak = '\u200D';

        /// <summary>
        /// The metadata key of a placeholder that stands for a special character; its value is the
        /// character written back.
        /// </summary>
        public const string SpecialCharacterPlaceholderMetaKey = "SpecialCharacterPlaceholder";

        /// <summary>
        /// The special characters kept as placeholders, with the tag content each shows.
        /// </summary>
        public static readonly IReadOnlyDictionary<char, string> SpecialCharacterTagContents = new Dictionary<char, string>
        {
            { NoWidthOptionalBreak, "<char name=\"noWidthOptionalBreak\"/>" },
            { NoWidthNoBreak, "<char name=\"noWidthNoBreak\"/>" }
        };
    }
}
