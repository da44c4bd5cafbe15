using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Markdown.Constants
{
    internal static class QuickTagsConstants
    {
        /// <summary>
        /// The entity the writer puts for a hyphen quick insert.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> HyphenEntityMapping = new Dictionary<string, string>
        {
            { "NonBreakingHyphen", "&#8209;" },
            { "OptionalHyphen", "&shy;" }
        };

        /// <summary>
        /// The emphasis delimiter (character and count) the writer puts around the content of a formatting quick tag.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, KeyValuePair<char, int>> EmphasisMapping = new Dictionary<string, KeyValuePair<char, int>>
        {
            { "Bold", new KeyValuePair<char, int>('*', 2) },
            { "Italic", new KeyValuePair<char, int>('*', 1) },
            { "Strikethrough", new KeyValuePair<char, int>('~', 2) },
            { "Subscript", new KeyValuePair<char, int>('~', 1) },
            { "Superscript", new KeyValuePair<char, int>('^', 1) }
        };
    }
}
