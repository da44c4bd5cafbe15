/*
 * Holds the per-segment state shared by the tag processors, together with the rules for deciding
 * when two tags are the same. GetTagDictionary resets and refills the static source list, target
 * list and matched dictionary for one segment pair. It must therefore run before any processor
 * that reads them, and each call replaces the previous pair's data. Matching relies on
 * CompareTags, which hands off to kind-specific comparisons that drop control characters and
 * collapse repeated whitespace in tag content.
 */
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MatchedItem = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.MatchedItem;
using TextLocator = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.TextLocator;

namespace Garletor.Verification.TagVerifier.Processors
{
    static class ProcessorHelper
    {
        /// <summary>
        /// a dictionory with matched source item as key and matched targeted item as value
        /// </summary>
        internal static readonly Dictionary<MatchedItem, MatchedItem> TagsDictionary =
            new Dictionary<MatchedItem, MatchedItem>();
        /// <summary>
        /// A list to keep matched source items
        /// </summary>
        internal static List<IAbstractMarkupData> SourceTagsList = new List<IAbstractMarkupData>();
        /// <summary>
        /// A list to keep targeted matched segments
        /// </summary>
        internal static List<IAbstractMarkupData> TargetTagsList = new List<IAbstractMarkupData>();

        /// <summary>
        /// Only a tag pair that can be hidden and carries formatting counts as formatting;
        /// placeholders and locked content never do.
        /// </summary>
        internal static bool IsFormatting(IAbstractMarkupData item)
        {
            if (!(item is ITagPair tagPair)) return false;
            return tagPair.StartTagProperties.CanHide && tagPair.StartTagProperties.Formatting != null;
        }

        /// <summary>
        /// Returns the text that TextLocator gathers while iterating the segment.
        /// </summary>
        internal static string GetPlainText(ISegment segment)
        {
            var text = new TextLocator();
            text.Iterate(segment);
            return text.PlainText;
        }

        /// <summary>
        /// Build a dictionory of a typed segment and a pre translated one.
        /// </summary>
        /// <param name="settings">Verification settings</param>
        /// <param name="sourceSegment">typed segment</param>
        /// <param name="targetSegment">pre translated segment</param>
        internal static void GetTagDictionary(Settings settings, ISegment sourceSegment, ISegment targetSegment)
        {
            //clear the dictionary
            TagsDictionary.Clear();
            // Both lists are cleared here and then replaced by the locators' lists below.
            SourceTagsList.Clear();
            TargetTagsList.Clear();
            //locate all tags in a segment
            var source = new TagLocator();
            source.IterateSegment(sourceSegment);
            SourceTagsList = source.MarkupDataList;

            var target = new TagLocator();
            target.IterateSegment(targetSegment);
            TargetTagsList = target.MarkupDataList;
            int i;

            // Greedy matching: each source tag in turn takes the first target tag that is not yet
            // marked Matched and that CompareTags accepts, and the Matched flag stops one target
            // tag from serving two source tags. Example: with source [P, P'] and target [P], all
            // equal, the first source tag gets the target tag and the second gets no entry. Source
            // tags with no match are left out of the dictionary.
            foreach (var matchedItem in source.TagList)
            {
                for (i = 0; i < target.TagList.Count; i++)
                {
                    if (target.TagList[i].Matched || !CompareTags(settings, matchedItem.Item, target.TagList[i].Item)) continue;
                    target.TagList[i].Matched = true;
                    TagsDictionary.Add(matchedItem, target.TagList[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns true only when both items are of the same kind (locked content, tag pair or
        /// placeholder) and the check for that kind agrees; mixed kinds give false.
        /// </summary>
        internal static bool CompareTags(Settings settings, IAbstractMarkupData item1, IAbstractMarkupData item2)
        {
            bool results = false;
            if (item1 is ILockedContent lockedContentItem1 && item2 is ILockedContent lockedContentItem2)
            {
                results = AreLockedContentIdentical(lockedContentItem1,lockedContentItem2);
            }

            if (item1 is ITagPair pairItem1 && item2 is ITagPair pairItem2)
            {
                // Both settings flags decide which properties the tag pair comparison includes.
                results = AreTagPairsIdentical(pairItem1, pairItem2, settings.IgnoreFormattingTags, settings.CheckForIncludeTagId);
            }

            if (item1 is IPlaceholderTag placeItem1 && item2 is IPlaceholderTag placeItem2)
            {
                results = ArePlaceholdersIdentical(placeItem1, placeItem2);
            }
            return results;
        }
        private static bool AreLockedContentIdentical(ILockedContent item1, ILockedContent item2)
        {
            // Locked content counts as equal when both contents produce the same string.
            return item1.Content.ToString() == item2.Content.ToString();
        }

        /// <summary>
        /// Check source tags are identical to target tags
        /// </summary>
        /// <param name="item1">Source item</param>
        /// <param name="item2">Target item</param>
        /// <param name="ignoreFormattingTags">Ignore formatting tags</param>
        /// <param name="includeTagId">Include Tag Id in verification</param>
        /// <returns></returns>
        internal static bool AreTagPairsIdentical(ITagPair item1, ITagPair item2, bool ignoreFormattingTags, bool includeTagId)
        {
            // The tag ID is compared only when the include-tag-ID setting is on, and formatting
            // only when formatting tags are not ignored. Every other start and end property must
            // match, with tag content compared after normalization.
            if (includeTagId && item1.TagProperties.TagId != item2.TagProperties.TagId) return false;
            if (item1.StartTagProperties.CanHide != item2.StartTagProperties.CanHide) return false;
            if (item1.StartTagProperties.DisplayText != item2.StartTagProperties.DisplayText) return false;
            if (item1.StartTagProperties.IsSoftBreak != item2.StartTagProperties.IsSoftBreak) return false;
            if (item1.StartTagProperties.IsWordStop != item2.StartTagProperties.IsWordStop) return false;
            if (NormalizeTagText(item1.StartTagProperties.TagContent) != NormalizeTagText(item2.StartTagProperties.TagContent)) return false;
            if (!Equals(item1.StartTagProperties.Formatting, item2.StartTagProperties.Formatting) && !ignoreFormattingTags) return false;
            if (item1.EndTagProperties.CanHide != item2.EndTagProperties.CanHide) return false;
            if (item1.EndTagProperties.DisplayText != item2.EndTagProperties.DisplayText) return false;
            if (item1.EndTagProperties.IsSoftBreak != item2.EndTagProperties.IsSoftBreak) return false;
            if (item1.EndTagProperties.IsWordStop != item2.EndTagProperties.IsWordStop) return false;
            return NormalizeTagText(item1.EndTagProperties.TagContent) == NormalizeTagText(item2.EndTagProperties.TagContent);
        }

        /// <summary>
        /// Normalizes Tag Text by removing non-printing characters and whitespace.
        /// </summary>
        /// <param name="tagText"></param>
        /// <returns></returns>
        private static string NormalizeTagText(string tagText)
        {
            // The range [\000-\037] covers U+0000 to U+001F, so tabs, carriage returns and line
            // feeds are deleted rather than turned into spaces; then any run of two or more
            // whitespace characters becomes one space. Example: "<b\r\n  id>" becomes "<b  id>"
            // and then "<b id>". Single leading and trailing spaces are kept, and null content
            // makes Regex.Replace throw ArgumentNullException.
            string temp = Regex.Replace(tagText, @"[\000-\037]", "");
            return Regex.Replace(temp, @"\s{2,}", " ");
        }

        /// <summary>
        /// Compare two place holders
        /// </summary>
        /// <param name="item1">Place holder</param>
        /// <param name="item2">Place holder</param>
        /// <returns>true if they are identical</returns>
        private static bool ArePlaceholdersIdentical(IPlaceholderTag item1, IPlaceholderTag item2)
        {
            // Content is compared first, after normalization, then each flag and the metadata
            // count.
            if (NormalizeTagText(item1.Properties.TagContent) != NormalizeTagText(item2.Properties.TagContent)) return false;

            if (item1.Properties.DisplayText != item2.Properties.DisplayText) return false;
            if (item1.Properties.CanHide != item2.Properties.CanHide) return false;
            if (item1.Properties.HasTextEquivalent != item2.Properties.HasTextEquivalent) return false;
            if (item1.Properties.IsBreakableWhiteSpace != item2.Properties.IsBreakableWhiteSpace) return false;
            if (item1.Properties.IsSoftBreak != item2.Properties.IsSoftBreak) return false;
            if (item1.Properties.IsWordStop != item2.Properties.IsWordStop) return false;
            if (item1.Properties.MetaDataCount != item2.Properties.MetaDataCount) return false;

            // Since the counts are already equal, finding every key of item1 with the same value
            // in item2 means both carry the same metadata.
            foreach (var pair in item1.Properties.MetaData)
            {
                string value = item2.Properties.GetMetaData(pair.Key);
                if (value != pair.Value)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// get the matched tag pair based on its position in the dictionory item
        /// </summary>
        /// <param name="position">position</param>
        /// <returns>a pair</returns>
        internal static Pair<MatchedItem, MatchedItem> GetMatchedPair(int position)
        {
            // Walks the dictionary's enumeration up to position, so each call costs time in
            // proportion to position. A position at or past Count, or a negative one, returns
            // null.
            Pair<MatchedItem, MatchedItem> pair = null;
            int i = 0;
            foreach (System.Collections.Generic.KeyValuePair<MatchedItem, MatchedItem> item in TagsDictionary)
            {
                if (i == position)
                {
                    pair = new Pair<MatchedItem, MatchedItem>(item.Key, item.Value);
                    break;
                }
                i++;
            }
            return pair;
        }
    }
}
