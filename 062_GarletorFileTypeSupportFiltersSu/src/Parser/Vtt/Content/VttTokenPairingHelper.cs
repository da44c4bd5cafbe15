/*
 * Marks which WebVTT start and end tags form pairs, before the content consumers run.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content
{
    internal static class VttTokenPairingHelper
    {
        /// <summary>
        /// Keeps a list of open start tags, and an end tag pairs with the most recent open start
        /// tag of the same name. That start tag and every start tag opened after it are then
        /// dropped, so those inner tags stay unpaired and pairs always nest. For
        /// &lt;b&gt;&lt;i&gt;&lt;/b&gt;&lt;/i&gt;, b is paired, while i and its end tag stay
        /// unpaired.
        /// </summary>
        public static void MarkPairs(List<IToken> tokens)
        {
            var possibleStartTags = new List<TagToken>();

            foreach (var token in tokens)
            {
                if (token is TagToken tag)
                {
                    if (!tag.IsEndTag)
                    {
                        possibleStartTags.Add(tag);
                    }
                    else
                    {
                        var pairIndex = FindPairIndex(tag, possibleStartTags);
                        if (pairIndex > -1)
                        {
                            tag.HasPair = true;
                            possibleStartTags[pairIndex].HasPair = true;
                            possibleStartTags.RemoveRange(pairIndex, possibleStartTags.Count - pairIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches from the newest start tag backwards and returns -1 when no start tag has the
        /// same name.
        /// </summary>
        static int FindPairIndex(TagToken token, List<TagToken> possibleStartTags)
        {
            for (var index = possibleStartTags.Count - 1; index >= 0; index--)
            {
                var possibleStartTag = possibleStartTags[index];
                if (possibleStartTag.TagName == token.TagName)
                {
                    return index;
                }
            }

            return -1;
        }
    }
}
