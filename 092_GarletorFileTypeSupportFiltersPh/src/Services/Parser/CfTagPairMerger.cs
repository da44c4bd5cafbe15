/*
 * Merges two adjacent cf tag pairs by lifting the formatting they share into a new outer pair
 * built by CfTagPairBuilder. TryMergeAdjacentTagPairs builds a MergeCandidate that holds both
 * one-way style differences and then tries four cases, chosen by which difference is empty. A pair
 * that keeps extra formatting is reformatted down to that extra style and nested inside the outer
 * pair; a pair with no extra formatting is dissolved and only its contents are moved. A dictionary
 * keyed by TagId, kept per instance, records the style and paragraph of reformatted pairs.
 * MoveTagPairInsideMerged uses it to retry a merge, recursively, between a newly nested pair and
 * the previous one.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Aspose.PSD.FileFormats.Psd.Layers.Text;
using Garletor.FileTypeSupport.Filters.Photoshop.Constants;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services.Parser
{
    internal class CfTagPairMerger
    {
        /// <summary>
        /// Entries are written when a pair is reformatted or produced by a nested merge, and read
        /// by indexer in MoveTagPairInsideMerged. Any tag pair that is the last child of a merged
        /// pair when another is moved in must already have an entry here.
        /// </summary>
        private readonly IDictionary<TagId, Pair<TextPortionStyle, ITextParagraph>> _formattingPropertiesForTagPairs;
        private readonly CfTagPairBuilder _cfTagPairBuilder;

        public CfTagPairMerger(CfTagPairBuilder cfTagPairBuilder)
        {
            _cfTagPairBuilder = cfTagPairBuilder;
            _formattingPropertiesForTagPairs =
                new Dictionary<TagId, Pair<TextPortionStyle, ITextParagraph>>();
        }

        /// <summary>
        /// The four checks split the cases by which of the two differences is empty, so at most one
        /// of them can apply. A merge fails only when the shared style is empty or the builder
        /// returns null.
        /// </summary>
        public bool TryMergeAdjacentTagPairs(FormattingTagPair firsTagPair, FormattingTagPair secondTagPair, out FormattingTagPair mergedTagPair)
        {
            var mergeCandidate = new MergeCandidate(firsTagPair, secondTagPair);

            if (TryMergeIdenticalFormatting(mergeCandidate, out mergedTagPair))
            {
                return true;
            }

            if (TryMergeCommonButNotIdenticalFormatting(mergeCandidate, out mergedTagPair))
            {
                return true;
            }

            if (TryMergeWhenFirstIncludesSecond(mergeCandidate, out mergedTagPair))
            {
                return true;
            }

            if (TryMergeWhenSecondIncludesFirst(mergeCandidate, out mergedTagPair))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both differences are empty, so the new pair takes the first pair's style and paragraph
        /// and both originals are dissolved. The first pair's contents are moved before the
        /// second's, which keeps document order.
        /// </summary>
        private bool TryMergeIdenticalFormatting(MergeCandidate mergeCandidate, out FormattingTagPair mergedTagPair)
        {
            mergedTagPair = null;

            if (!mergeCandidate.ExtraStyleInFirst.IsEmpty
                || !mergeCandidate.ExtraStyleInSecond.IsEmpty)
            {
                return false;
            }

            var portionIndex = GetPortionIndex(mergeCandidate);
            mergedTagPair = BuildMergedTagPair(mergeCandidate.FirstTagPair.TextPortionStyle, mergeCandidate.FirstTagPair.TextPortionParagraph, portionIndex);
            if (mergedTagPair == null)
            {
                return false;
            }

            MoveTagPairContentsInsideMerged(mergeCandidate.FirstTagPair, mergedTagPair);
            MoveTagPairContentsInsideMerged(mergeCandidate.SecondTagPair, mergedTagPair);

            return true;
        }

        /// <summary>
        /// Both pairs keep something of their own. For example, if commonStyle holds only a font
        /// size, the outer pair gets that size, and each inner pair is reduced to its ExtraStyle
        /// and nested inside.
        /// </summary>
        private bool TryMergeCommonButNotIdenticalFormatting(MergeCandidate mergeCandidate, out FormattingTagPair mergedTagPair)
        {
            mergedTagPair = null;

            if (mergeCandidate.ExtraStyleInFirst.IsEmpty
                || mergeCandidate.ExtraStyleInSecond.IsEmpty)
            {
                return false;
            }

            var commonStyle = mergeCandidate.FirstTagPair.TextPortionStyle.Intersect(mergeCandidate.SecondTagPair.TextPortionStyle);
            if (commonStyle.IsEmpty)
            {
                return false;
            }

            // Prefers the first pair's PortionIndex metadata and falls back to the second's; if
            // neither has it, the null string reaches int.Parse in BuildMergedTagPair.
            var portionIndex = GetPortionIndex(mergeCandidate);

            mergedTagPair = BuildMergedTagPair(commonStyle, mergeCandidate.FirstTagPair.TextPortionParagraph,
                portionIndex);

            if (mergedTagPair == null)
            {
                return false;
            }

            // Both inner pairs are reformatted before they are moved. This way, when the second is
            // nested, the dictionary already holds an entry for the first, which
            // MoveTagPairInsideMerged looks up.
            UpdateFormattingTagPair(mergeCandidate.FirstTagPair, mergeCandidate.ExtraStyleInFirst);
            UpdateFormattingTagPair(mergeCandidate.SecondTagPair, mergeCandidate.ExtraStyleInSecond);

            MoveTagPairInsideMerged(mergeCandidate.FirstTagPair, mergedTagPair);
            MoveTagPairInsideMerged(mergeCandidate.SecondTagPair, mergedTagPair);

            return true;
        }

        /// <summary>
        /// The second pair's whole style is contained in the first, so the outer pair takes the
        /// second's style and the second is dissolved. The first keeps only its extra formatting as
        /// a nested pair, placed ahead of the second's contents.
        /// </summary>
        private bool TryMergeWhenFirstIncludesSecond(MergeCandidate mergeCandidate, out FormattingTagPair mergedTagPair)
        {
            mergedTagPair = null;

            if (mergeCandidate.ExtraStyleInFirst.IsEmpty
                || !mergeCandidate.ExtraStyleInSecond.IsEmpty)
            {
                return false;
            }

            var portionIndex = GetPortionIndex(mergeCandidate);
            mergedTagPair = BuildMergedTagPair(mergeCandidate.SecondTagPair.TextPortionStyle, mergeCandidate.SecondTagPair.TextPortionParagraph, portionIndex);
            if (mergedTagPair == null)
            {
                return false;
            }

            UpdateFormattingTagPair(mergeCandidate.FirstTagPair, mergeCandidate.ExtraStyleInFirst);
            MoveTagPairInsideMerged(mergeCandidate.FirstTagPair, mergedTagPair);
            MoveTagPairContentsInsideMerged(mergeCandidate.SecondTagPair, mergedTagPair);

            return true;
        }

        /// <summary>
        /// Mirror of the previous case: the first pair is dissolved into a pair carrying its style,
        /// and the second, reduced to its extra formatting, is nested after the first's contents.
        /// </summary>
        private bool TryMergeWhenSecondIncludesFirst(MergeCandidate mergeCandidate, out FormattingTagPair mergedTagPair)
        {
            mergedTagPair = null;

            if (!mergeCandidate.ExtraStyleInFirst.IsEmpty
                || mergeCandidate.ExtraStyleInSecond.IsEmpty)
            {
                return false;
            }

            var portionIndex = GetPortionIndex(mergeCandidate);
            mergedTagPair = BuildMergedTagPair(mergeCandidate.FirstTagPair.TextPortionStyle, mergeCandidate.FirstTagPair.TextPortionParagraph, portionIndex);
            if (mergedTagPair == null)
            {
                return false;
            }

            UpdateFormattingTagPair(mergeCandidate.SecondTagPair, mergeCandidate.ExtraStyleInSecond);
            MoveTagPairContentsInsideMerged(mergeCandidate.FirstTagPair, mergedTagPair);
            MoveTagPairInsideMerged(mergeCandidate.SecondTagPair, mergedTagPair);

            return true;
        }

        /// <summary>
        /// Rebuilds a pair's formatting from the reduced style while keeping its portion index; a
        /// missing PortionIndex key becomes 0, and SetFormatting then writes "0" back as metadata.
        /// The new style is also recorded in the dictionary for later nested merges.
        /// </summary>
        private void UpdateFormattingTagPair(FormattingTagPair formattingTagPair,
            TextPortionStyle textPortionStyle)
        {
            ClearFormatting(formattingTagPair.TagPair);
            var startTagProperties = formattingTagPair.TagPair.StartTagProperties;
            var portionIndex = startTagProperties.MetaDataContainsKey(FormattingConstants.PortionIndex)
                ? int.Parse(
                    startTagProperties.GetMetaData(FormattingConstants.PortionIndex), CultureInfo.InvariantCulture)
                : 0;

            SetFormatting(formattingTagPair.TagPair, textPortionStyle, portionIndex);
            formattingTagPair.TextPortionStyle = textPortionStyle;

            _formattingPropertiesForTagPairs[formattingTagPair.TagPair.TagProperties.TagId] =
                new Pair<TextPortionStyle, ITextParagraph>(textPortionStyle, formattingTagPair.TextPortionParagraph);
        }

        private void ClearFormatting(ITagPair tagPair)
        {
            tagPair.TagProperties.TagContent = string.Empty;
            tagPair.StartTagProperties.Formatting.Clear();
        }

        protected ITagPair CreateTagPairForTextPortionStyle(TextPortionStyle textPortionStyle, int? portionIndex)
        {
            return _cfTagPairBuilder.CreateTagPairForTextStyle(textPortionStyle, portionIndex);
        }

        protected void SetFormatting(ITagPair tagPair, TextPortionStyle textPortionStyle, int portionIndex)
        {
            _cfTagPairBuilder.SetFormattingForTextStyle(tagPair, textPortionStyle, portionIndex);
        }

        /// <summary>
        /// Dissolves toMove: the pair is detached and its children are appended to the merged pair,
        /// so the pair itself no longer appears in the tree.
        /// </summary>
        private void MoveTagPairContentsInsideMerged(FormattingTagPair toMove, FormattingTagPair merged)
        {
            toMove.TagPair.RemoveFromParent();
            toMove.TagPair.MoveAllItemsTo(merged.TagPair);
        }

        private string GetPortionIndex(MergeCandidate mergeCandidate)
        {
            var firstTagPair = mergeCandidate.FirstTagPair.TagPair;
            var secondTagPair = mergeCandidate.SecondTagPair.TagPair;

            return firstTagPair.StartTagProperties.GetMetaData(FormattingConstants.PortionIndex) ??
                   secondTagPair.StartTagProperties.GetMetaData(FormattingConstants.PortionIndex);
        }

        /// <summary>
        /// The last child is captured before the move so the new pair can be compared with its
        /// predecessor. In the common-formatting case, the first move finds the merged pair empty
        /// and returns at once. The second move finds the first pair and tries merging the two
        /// extra styles, which may nest another level; on success the result is appended in their
        /// place.
        /// </summary>
        private void MoveTagPairInsideMerged(FormattingTagPair toMove, FormattingTagPair merged)
        {
            var lastItemInMerged = merged.TagPair.LastOrDefault() as ITagPair;
            toMove.TagPair.RemoveFromParent();
            merged.TagPair.Add(toMove.TagPair);
            if (lastItemInMerged == null)
            {
                return;
            }

            var textPropertiesForLastItem = _formattingPropertiesForTagPairs[lastItemInMerged.TagProperties.TagId];
            var tagPairForUpdate = new FormattingTagPair(lastItemInMerged,
                textPropertiesForLastItem.First,
                textPropertiesForLastItem.Second);
            if (TryMergeAdjacentTagPairs(tagPairForUpdate, toMove, out var updated))
            {
                merged.TagPair.Add(updated.TagPair);
                _formattingPropertiesForTagPairs[updated.TagPair.TagProperties.TagId] =
                    new Pair<TextPortionStyle, ITextParagraph>(updated.TextPortionStyle, updated.TextPortionParagraph);

            }
        }

        private FormattingTagPair BuildMergedTagPair(TextPortionStyle commonTextPortionStyle,
            ITextParagraph portionParagraph, string portionIndex)
        {
            // The portion index string is parsed with the invariant culture, matching how it was
            // written; "0" gives 0.
            var mergedTagPair = CreateTagPairForTextPortionStyle(commonTextPortionStyle, int.Parse(portionIndex, CultureInfo.InvariantCulture));
            if (mergedTagPair == null)
            {
                return null;
            }

            return new FormattingTagPair(mergedTagPair, commonTextPortionStyle, portionParagraph);
        }

        /// <summary>
        /// Both differences are computed once, at construction. Later reassignment of
        /// TextPortionStyle on either pair does not change the ExtraStyle values held here.
        /// </summary>
        private class MergeCandidate
        {
            public FormattingTagPair FirstTagPair { get; }
            public FormattingTagPair SecondTagPair { get; }
            public TextPortionStyle ExtraStyleInFirst { get; }
            public TextPortionStyle ExtraStyleInSecond { get; }

            public MergeCandidate(FormattingTagPair first, FormattingTagPair second)
            {
                FirstTagPair = first;
                SecondTagPair = second;
                ExtraStyleInFirst = first.TextPortionStyle.Diff(second.TextPortionStyle);
                ExtraStyleInSecond = second.TextPortionStyle.Diff(first.TextPortionStyle);
            }
        }
    }
}
