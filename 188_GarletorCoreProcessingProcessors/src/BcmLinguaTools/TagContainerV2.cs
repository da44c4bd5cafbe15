/*
 * Holds the tag pairs and placeholders of one source markup tree and finds which of them
 * corresponds to a given target tag. Initialize fills both lists through TagCollector. The Find
 * methods remove each match from its list, so a source tag is handed out from the pool once, and
 * callers pass their own list of earlier matches as a fallback. Tags count as identical when
 * normalized content, display text, and the soft break, word stop, hide, segmentation and
 * formatting properties agree. Footnote tags match each other whatever their display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmLinguaTools
{
    public class TagContainerV2
    {
        private const int DefaultRegexTimeoutMs = 1000;
        
        /// <summary>
        /// Null until Initialize runs. Contains needs them set, while the Find methods then search
        /// only the fallback list.
        /// </summary>
        public List<TagPair> TagPairs { get; private set; }
		public List<PlaceholderTag> PlaceholderTags { get; private set; }

        private MarkupDataContainer _markupData;
        private readonly bool _subsegmentReferencesOnly;

        public TagContainerV2(bool subsegmentReferencesOnly)
        {
            _subsegmentReferencesOnly = subsegmentReferencesOnly;
        }

        public void Initialize(MarkupDataContainer source)
        {
            // Collecting only for a different source keeps already consumed tags out of the pool
            // when the same container is passed again.
            if (!Object.Equals(_markupData, source))
            {
                _markupData = source;
                var collector = new TagCollector(_subsegmentReferencesOnly);
                (TagPairs, PlaceholderTags) = collector.LocateTags(source);

            }
        }

		public PlaceholderTag FindRelatedPlaceholderTag(PlaceholderTag placeholderToFind,
			IEnumerable<PlaceholderTag> alreadyFoundPhTags, out bool isnew)
		{
			PlaceholderTag foundTag = null;
			isnew = false;

			if (PlaceholderTags != null)
			{
				foundTag = SearchPlaceholder(PlaceholderTags, placeholderToFind);
				PlaceholderTags.Remove(foundTag);
			}

            // Here isnew is true for a match from either list, unlike in FindRelatedTagPair.
            if (foundTag == null)
				foundTag = SearchPlaceholder(alreadyFoundPhTags, placeholderToFind);

            if (foundTag != null)
                isnew = true;

			return foundTag;
        }

		public TagPair FindRelatedTagPair(TagPair tagPairToFind, IEnumerable<TagPair> alreadyFoundTagPairs, out bool isnew)
        {
            TagPair foundTag = null;
            isnew = false;
			
            if (TagPairs != null)
            {
                foundTag = SearchTagPair(TagPairs, tagPairToFind);
                // Removing the pool match lets the next identical target tag get the next source
                // tag. isnew is true only for such a pool match.
                TagPairs.Remove(foundTag);
            }

            if (foundTag == null)
			    foundTag = SearchTagPair(alreadyFoundTagPairs, tagPairToFind);
            else
                isnew = true;

			return foundTag;
        }

        private static TagPair SearchTagPair(IEnumerable<TagPair> tags, TagPair tagPair)
		{
			return tags.FirstOrDefault(tag => AreTagPairsIdentical(tag, tagPair));
        }

		private static PlaceholderTag SearchPlaceholder(IEnumerable<PlaceholderTag> phTags, PlaceholderTag placeholderTag)
		{
			return phTags.FirstOrDefault(phTag => ArePlaceholdersIdentical(phTag, placeholderTag));
        }

        public bool Contains(string tagId)
        {
            // Searches only the tags still in the pool, so a pair already handed out by
            // FindRelatedTagPair is no longer found.
            return TagPairs.Find(tag => tag.TagNumber == tagId) != null;
        }

        private static bool AreTagPairsIdentical(TagPair item1, TagPair item2)
        {
            if (!CompareStartTagPropertiesWithoutAutoclonedMetadata(item1, item2) ||
                !AreEndTagPropertiesIdentical(item1, item2))
            {
                return false;
            }

            // Because && binds tighter than ||, two footnotes match whatever their display texts.
            // Otherwise both start and end display texts must agree.
            return IsFootnote(item1) && IsFootnote(item2) || AreDisplayTextEqual(item1, item2);
        }

        private static bool AreDisplayTextEqual(TagPair item1, TagPair item2)
        {
            if (item1.Definition.StartTagDisplayText != item2.Definition.StartTagDisplayText)
            {
                return false;
            }

            return item1.Definition.EndTagDisplayText == item2.Definition.EndTagDisplayText;
        }

        private static bool CompareStartTagPropertiesWithoutAutoclonedMetadata(TagPair item1, TagPair item2)
        {
            // Bug 57091 - strip control characters from tagcontent before comparison
            var tag1Content = NormalizeTagText(item1.Definition.StartTagContent);
            var tag2Content = NormalizeTagText(item2.Definition.StartTagContent);

            return tag1Content == tag2Content &&
                item1.Definition.StartTagDisplayText == item2.Definition.StartTagDisplayText &&
                BcmExtensions.IsSoftBreak(item1) ==
                BcmExtensions.IsSoftBreak(item2) &&
                BcmExtensions.IsWordStop(item1) ==
                BcmExtensions.IsWordStop(item2) &&
                item1.Definition.CanHide == item2.Definition.CanHide &&
                item1.Definition.SegmentationHint ==
                item2.Definition.SegmentationHint
                && FormattingEquals(BcmExtensions.Formatting(item1),
                    BcmExtensions.Formatting(item2));
        }
        
        private static bool FormattingEquals(FormattingGroup item1, FormattingGroup item2)
        {
            // Two missing formatting groups count as equal, and a missing one never equals a
            // present one.
            if (item1 == null && item2 == null)
            {
                return true;
            }
            if (item1 == null || item2 == null)
            {
                return false;
            }
            return item1.Equals(item2);
        }

        private static bool AreEndTagPropertiesIdentical(TagPair item1, TagPair item2)
        {
            if (item1.Definition.CanHide != item2.Definition.CanHide)
            {
                return false;
            }
            if (BcmExtensions.IsSoftBreak(item1) !=
                BcmExtensions.IsSoftBreak(item2))
            {
                return false;
            }
            if (BcmExtensions.IsWordStop(item1) !=
                BcmExtensions.IsWordStop(item2))
            {
                return false;
            }

            // Bug 57091 - strip control characters and whitespaces from tagcontent before comparison
            var tag1Content = NormalizeTagText(item1.Definition.EndTagContent);
            var tag2Content = NormalizeTagText(item2.Definition.EndTagContent);

            // Bug 57091 - get rid of consequtive whitespaces as well
            return tag1Content == tag2Content;
        }

        private static string NormalizeTagText(string tagText)
        {
	        // Removes characters 0x00 to 0x1F, then turns runs of two or more whitespace
	        // characters into one space. For example, "<b\r\n  x>" becomes "<b  x>" and then "<b
	        // x>". A single space, and leading or trailing whitespace, are kept.
	        var normalized = Regex.Replace(tagText, @"[\x00-\x1F]", "", RegexOptions.IgnoreCase, 
		          TimeSpan.FromSeconds(DefaultRegexTimeoutMs));
	        normalized = Regex.Replace(normalized, @"\s{2,}", " ", RegexOptions.IgnoreCase,
		          TimeSpan.FromSeconds(DefaultRegexTimeoutMs));

	        return normalized;
        }

		private static bool ArePlaceholdersIdentical(PlaceholderTag item1, PlaceholderTag item2)
        {
			if (NormalizeTagText(item1.Definition.TagContent) !=
                NormalizeTagText(item2.Definition.TagContent)
                || item1.Definition.TextEquivalent !=
                item2.Definition.TextEquivalent
                || BcmExtensions.IsSoftBreak(item1) !=
                BcmExtensions.IsSoftBreak(item2)
                || BcmExtensions.IsWordStop(item1) !=
                BcmExtensions.IsWordStop(item2))
            {
                return false;
            }

            // The same footnote rule as for tag pairs, applied to the placeholder's display text.
            return IsFootnote(item1) && IsFootnote(item2) || item1.Definition.DisplayText == item2.Definition.DisplayText;
		}

		private static bool IsFootnote(TagPair tag)
        {
            var start = tag.Definition.StartTagDisplayText;
            if (start == null)
            {
                return false;
            }
            // Matches "fn" alone or followed by space-separated digit groups, in any case, such as
            // "fn", "FN 3" or "fn 1 2". A null display text is never a footnote.
            var regex = new Regex(@"^fn( [0-9]*)*$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(DefaultRegexTimeoutMs));
            return regex.Match(start).Success;
        }

        private static bool IsFootnote(PlaceholderTag placeholder)
        {
			string start = placeholder.Definition.DisplayText;
			if (start == null)
            {
                return false;
            }
			var regex = new Regex(@"^fn( [0-9]*)*$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(DefaultRegexTimeoutMs));
			return regex.Match(start).Success;
        }
    }
}
