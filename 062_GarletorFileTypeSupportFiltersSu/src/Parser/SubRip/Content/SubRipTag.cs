/*
 * Finds SubRip formatting tags in subtitle text and decides which of them form start/end pairs.
 * Angle-bracket tags (b, i, u, and font with a color) and brace tags ({b}, {i}, {u}) are matched
 * by two regexes. All angle matches are yielded before any brace match, so callers must sort by
 * StartPosition. MarkMatchingTagPairs then sets HasPair on the tags that close properly, leaving
 * the rest unpaired.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubRip.Content
{
    internal class SubRipTag
    {
        public string FullText { get; set; }
        public int StartPosition { get; set; }
        public string Name { get; set; }
        public bool IsEndTag { get; set; }
        public string ColorAttributeValue { get; set; }
        public bool HasPair { get; set; }
    }

    internal static class SubRipTagService
    {
        /// <summary>
        /// Group 1 is the optional slash, group 2 the tag name, group 3 the whole color attribute
        /// and group 4 its value.
        /// </summary>
        private static readonly Regex FormattingTagMatchingRegex = new Regex("<(/?)(b|i|u|font)\\s*(\\scolor=\"([^<>]*?)\")?\\s*>");

        private static readonly Regex FormattingBraceMatchingRegex = new Regex(@"\{(/?)(b|i|u)\}");

        public static IEnumerable<SubRipTag> GetTagsInText(string text)
        {
            var tagMatches = FormattingTagMatchingRegex.Matches(text);
            foreach (Match match in tagMatches)
            {
                var subRipTag = new SubRipTag
                {
                    FullText = match.Value,
                    StartPosition = match.Index,
                    Name = match.Groups[2].Value,
                    IsEndTag = match.Groups[1].Value == "/",
                    ColorAttributeValue = match.Groups[4].Value
                };

                var matchIsFontStartTag = subRipTag.Name == "font" && !subRipTag.IsEndTag;
                var matchContainsColorAttribute = !string.IsNullOrEmpty(match.Groups[3].Value);
                // A font start tag is kept only if it has a color, and any other tag only if it
                // has none. So "<font>", "<b color=\"red\">" and "</font color=\"x\">" are all
                // dropped.
                if (matchIsFontStartTag == matchContainsColorAttribute)
                    yield return subRipTag;
            }

            var braceMatches = FormattingBraceMatchingRegex.Matches(text);
            foreach (Match match in braceMatches)
            {
                yield return new SubRipTag
                {
                    FullText = match.Value,
                    StartPosition = match.Index,
                    Name = match.Groups[2].Value,
                    IsEndTag = match.Groups[1].Value == "/"
                };
            }
        }

        public static void MarkMatchingTagPairs(List<SubRipTag> allTags)
        {
            // Removal works on a copy, so the caller's list keeps every tag while HasPair is set
            // on the shared tag objects.
            var tags = new List<SubRipTag>(allTags);
            // Index 0 is skipped because it cannot have an earlier start tag.
            for (var i = 1; i < tags.Count; i++)
            {
                var subRipTag = tags[i];
                if (subRipTag.IsEndTag)
                {
                    var openingTagIndex = FindMatchingOpeningTagIndex(i, tags);
                    if (openingTagIndex != -1)
                    {
                        subRipTag.HasPair = true;
                        tags[openingTagIndex].HasPair = true;
                        var pairLength = i - openingTagIndex + 1;
                        // The pair and any tags between them leave the working list, and those
                        // inner tags stay unpaired. For [<b>, <i>, </b>, </i>], the </b> at 2
                        // pairs with <b> at 0 and removes three tags. i becomes -1 and then 0, and
                        // the lone </i> finds no opener.
                        tags.RemoveRange(openingTagIndex, pairLength);
                        i -= pairLength;
                    }
                }
            }
        }

        private static int FindMatchingOpeningTagIndex(int closingTagIndex, List<SubRipTag> tags)
        {
            for (var i = closingTagIndex - 1; i >= 0; i--)
            {
                // The nearest earlier start tag with the same name and bracket style wins.
                if (!tags[i].IsEndTag &&
                    tags[i].Name == tags[closingTagIndex].Name &&
                    tags[i].FullText[0] == tags[closingTagIndex].FullText[0]) // no mixing of brace and angular brackets tags
                    return i;
            }

            return -1;
        }
    }
}
