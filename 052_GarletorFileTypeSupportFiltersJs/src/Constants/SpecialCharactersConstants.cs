using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Json.Constants
{
    /// <summary>
    /// The control characters a JSON value may hold that become placeholder tags: the tag content,
    /// which is also the metadata key the writer looks for, maps to the character and the text the
    /// tag shows.
    /// </summary>
    internal static class SpecialCharactersConstants
    {
        public const string BackSpaceTag = "<char name=\"backspace\" />";
        public const string FormFeedTag = "<char name=\"form feed\" />";

        public static readonly Dictionary<string, Tuple<string, string>> SpecialCharactersTags =
            new Dictionary<string, Tuple<string, string>>
            {
                { BackSpaceTag, new Tuple<string, string>("\u0008", "\\b") },
                { FormFeedTag, new Tuple<string, string>("\u000C", "\\f") }
            };
    }
}
