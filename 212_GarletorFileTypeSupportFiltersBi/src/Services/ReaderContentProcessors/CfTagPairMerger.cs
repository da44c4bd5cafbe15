using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors
{
    /// <summary>
    /// Base for merging two neighbouring formatting tag pairs; subclasses decide how a tag pair is
    /// built and formatted from run properties.
    /// </summary>
    internal abstract class CfTagPairMerger
    {
        /// <summary>
        /// Remembers the run properties behind each tag pair this merger creates or narrows, keyed
        /// by tag id, so a later nested merge can rebuild a FormattingTagPair from a bare tag pair.
        /// </summary>
        private readonly IDictionary<TagId, RunProperties> _formattingPropertiesForTagPairs;

        protected CfTagPairMerger()
        {
            _formattingPropertiesForTagPairs = new Dictionary<TagId, RunProperties>();
        }

        /// <summary>
        /// Tries to merge two distinct <see cref="FormattingTagPair"/> objects into one. When the
        /// <see cref="FormattingTagPair.RunProperties"/> for both objects are the same, then their
        /// contents are simply swapped into a new, but equivalent <see cref="FormattingTagPair"/>.
        /// When there is a partial overlap of the <see cref="RunProperties"/>, then the properties
        /// can be separated into three groups: the subset of <see cref="RunProperties"/> that appear
        /// on <paramref name="firstTagPair"/> but not on <paramref name="secondTagPair"/> (denoted
        /// shortly as A), those that appear on <paramref name="secondTagPair"/> but not on
        /// <paramref name="firstTagPair"/> (denoted shortly as B), and those that appear on both
        /// (denoted shortly as C). Finally, new tag pairs are be created for the properties in
        /// groups "C", "A" and "B", in this order. This last grouping ensures that merged tag pairs
        /// respect one-another (i.e. avoid the appearance of overlapped tag pairs).
        ///
        /// More specifically:
        /// <list type="bullet">
        /// <item>When the <see cref="RunProperties"/> on <paramref name="firstTagPair"/> are a
        /// subset of <paramref name="secondTagPair"/>, respectively, a merge is carried out,
        /// returning a hybrid tag pair.</item>
        /// <item>When this condition is met in reverse, i.e., the <see cref="RunProperties"/> on
        /// <paramref name="secondTagPair"/> are a subset of <paramref name="firstTagPair"/>,
        /// respectively, a merge is carried out, returning a hybrid tag pair.</item>
        /// <item>When there is some intersection in the <see cref="RunProperties"/> set on both
        /// <paramref name="firstTagPair"/> and <paramref name="secondTagPair"/>, a merge is carried
        /// out, returning a hybrid tag pair.</item>
        /// <item>However, when the <see cref="RunProperties"/> from each tag pair are disjoint (i.e.
        /// there is no intersection), no merge takes place.</item>
        /// </list>
        /// </summary>
        /// <param name="firstTagPair">The first tag pair element appearing in the Markup.</param>
        /// <param name="secondTagPair">The second tag pair element appearing in the Markup.</param>
        /// <param name="mergedTagPair">
        /// When this method returns true, an instance of a merged tag pair representing the
        /// combination of <paramref name="firstTagPair"/> and <paramref name="secondTagPair"/> is
        /// written here. Otherwise, it returns <see langword="null"/>.
        /// </param>
        /// <returns>True when the two tag pairs are merged, false otherwise.</returns>
        public bool TryMergeAdjacentTagPairs(
            FormattingTagPair firstTagPair,
            FormattingTagPair secondTagPair,
            out FormattingTagPair mergedTagPair)
        {
            // Both differences are computed once here, so every merge rule below reads the same
            // snapshot even though a successful merge rewrites the run properties of the inputs.
            var mergeCandidate = CreateMergeCandidate(firstTagPair, secondTagPair);

            // The order here reflects the priority of each condition.
            return TryMergeIdenticalFormatting(mergeCandidate, out mergedTagPair)
                || TryMergeCommonButNotIdenticalFormatting(mergeCandidate, out mergedTagPair)
                || TryMergeWhenFirstIncludesSecond(mergeCandidate, out mergedTagPair)
                || TryMergeWhenSecondIncludesFirst(mergeCandidate, out mergedTagPair);
        }

        /// <summary>
        /// The two diffs are the groups A (first minus second) and B (second minus first) from the
        /// summary above.
        /// </summary>
        private static MergeCandidate CreateMergeCandidate(
            FormattingTagPair firstTagPair,
            FormattingTagPair secondTagPair)
        {
            var diffFirstToSecondRunProperties =
                DiffRunProperties(firstTagPair.RunProperties, secondTagPair.RunProperties);

            var diffSecondToFirstRunProperties =
                DiffRunProperties(secondTagPair.RunProperties, firstTagPair.RunProperties);

            return new MergeCandidate
            {
                FirstTagPair = firstTagPair,
                SecondTagPair = secondTagPair,
                DiffFirstToSecondRunProperties = diffFirstToSecondRunProperties,
                DiffSecondToFirstRunProperties = diffSecondToFirstRunProperties
            };
        }

        private bool TryMergeIdenticalFormatting(
            MergeCandidate mergeCandidate,
            out FormattingTagPair mergedTagPair)
        {
            // Every rule starts from null so a false result never leaves a half-built pair in the
            // out parameter.
            mergedTagPair = null;

            // Should there be no difference between each set, the merge is that of two equivalent tag
            // pairs, i.e., the RunProperties of both tag pairs are exactly the same. Their contents
            // are simply swapped with a new, but equivalent tag pair.
            if (!mergeCandidate.DiffFirstToSecondRunProperties.Any() &&
                !mergeCandidate.DiffSecondToFirstRunProperties.Any())
            {
                // We can use the run properties from either tag pair indiscriminately.
                mergedTagPair = BuildMergedTagPair(mergeCandidate.FirstTagPair.RunProperties);
                // A null from the subclass builder means no tag pair could be made for these
                // properties, so the pair is left unmerged.
                if (mergedTagPair == null)
                {
                    return false;
                }

                // Both inputs are emptied into the new pair in document order, first then second,
                // so the text keeps its sequence.
                MoveTagPairContentsInsideMerged(mergeCandidate.FirstTagPair, mergedTagPair);
                MoveTagPairContentsInsideMerged(mergeCandidate.SecondTagPair, mergedTagPair);
                return true;
            }

            return false;
        }

        private bool TryMergeCommonButNotIdenticalFormatting(
            MergeCandidate mergeCandidate,
            out FormattingTagPair mergedTagPair)
        {
            mergedTagPair = null;

            // When there is a partial overlap of RunProperties, then the properties can be separated
            // into three groups: the subset of RunProperties that appear on the firstTagPair but not
            // on the second (denoted shortly as A), those that appear on the secondTagPair but not
            // on the firstTagPair (denoted shortly as B), and those that appear on both (denoted
            // shortly as C). There are at most seven subgroup possibilities: only A, only B, only C,
            // C+A, C+B, A+B, and of course C+A+B. When the merge adds something (in any of the
            // subgroups C+A, C+B or C+A+B), a merged tag pair can be created.
            if (!mergeCandidate.DiffFirstToSecondRunProperties.Any() ||
                !mergeCandidate.DiffSecondToFirstRunProperties.Any())
            {
                // If either side has nothing of its own, this is the identical or subset case,
                // which the other rules handle.
                return false;
            }

            // We obtain the intersection from firstTagPair and secondTagPair run properties, that is,
            // the "common RunProperties". Should this set be empty, then the tags are treated as
            // separate. Otherwise, each FormattingTagPair will have its RunProperties modified so
            // that each tag only has the "RunProperties not common" of the original tag pair as of
            // the original XML's element style.
            var commonRunProperties =
                mergeCandidate.FirstTagPair.RunProperties.Intersect(mergeCandidate.SecondTagPair.RunProperties);

            // Disjoint properties leave nothing to share, so the two tag pairs stay separate.
            if (!commonRunProperties.Any())
            {
                return false;
            }

            // The outer pair carries only group C; the inner pairs are then narrowed to A and B.
            mergedTagPair = BuildMergedTagPair(commonRunProperties);
            if (mergedTagPair == null)
            {
                return false;
            }

            // Update firstTagPair and secondTagPair to have only the
            // "RunProperties not common" with the original firstTagPair
            // and secondTagPair elements in the XML markup.
            UpdateFormattingTagPair(mergeCandidate.FirstTagPair, mergeCandidate.DiffFirstToSecondRunProperties);
            // The first pair must be narrowed before it is moved, because moving it may trigger a
            // nested merge that reads its properties.
            UpdateFormattingTagPair(mergeCandidate.SecondTagPair, mergeCandidate.DiffSecondToFirstRunProperties);

            // Move both new formatting tag pairs into the merged tag pair
            // that holds the "common RunProperties".
            MoveTagPairInsideMerged(mergeCandidate.FirstTagPair, mergedTagPair);
            // Moving the second pair after the first lets it be merged with the first when they
            // still share properties.
            MoveTagPairInsideMerged(mergeCandidate.SecondTagPair, mergedTagPair);
            return true;
        }

        /// <summary>
        /// Case where the first pair holds everything the second does and more: the second's
        /// properties become the outer pair.
        /// </summary>
        private bool TryMergeWhenFirstIncludesSecond(
            MergeCandidate mergeCandidate,
            out FormattingTagPair mergedTagPair)
        {
            mergedTagPair = null;

            // We know that no RunProperties are present on SecondTagPair that are not, at the same
            // time, also present on FirstTagPair when:
            // - the RunProperties for firstTagPair are not a subset of the RunProperties on
            // secondTagPair, respectively; and
            // - there are no RunProperties on secondTagPair that are not also present on firstTagPair,
            // respectively.
            // Note that if there are no common RunProperties from both tag pairs, then this condition
            // will guarantee that a merge is not performed.
            if (!mergeCandidate.DiffFirstToSecondRunProperties.Any() ||
                mergeCandidate.DiffSecondToFirstRunProperties.Any())
            {
                // Returns false unless A is non-empty and B is empty.
                return false;
            }

            // Create a merged tag pair using the RunProperties from secondTagPair.
            mergedTagPair = BuildMergedTagPair(mergeCandidate.SecondTagPair.RunProperties);
            if (mergedTagPair == null)
            {
                return false;
            }

            // We update the firstTagPair to have what is not shared with SecondTagPair (recall that
            // firstTagPair is a superset in this case).
            UpdateFormattingTagPair(mergeCandidate.FirstTagPair, mergeCandidate.DiffFirstToSecondRunProperties);

            // The first pair keeps its extra properties as an inner tag pair; the second pair's
            // contents go directly inside, since the outer pair already carries all its
            // formatting.
            MoveTagPairInsideMerged(mergeCandidate.FirstTagPair, mergedTagPair);

            MoveTagPairContentsInsideMerged(mergeCandidate.SecondTagPair, mergedTagPair);

            return true;
        }

        /// <summary>
        /// Mirror of the previous rule: the second pair holds everything the first does and more,
        /// so the first's properties become the outer pair.
        /// </summary>
        private bool TryMergeWhenSecondIncludesFirst(
            MergeCandidate mergeCandidate,
            out FormattingTagPair mergedTagPair)
        {
            mergedTagPair = null;

            // We know that no RunProperties are present on FirstTagPair that are not, at the same
            // time, also present on SecondTagPair when:
            // - the RunProperties for secondTagPair are not a subset of the RunProperties on
            // firstTagPair, respectively; and
            // - there are no RunProperties on firstTagPair that are not also present on secondTagPair,
            // respectively.
            // Note that if there are no common RunProperties from both tag pairs, then this condition
            // will guarantee that a merge is not performed.
            if (mergeCandidate.DiffFirstToSecondRunProperties.Any() ||
                !mergeCandidate.DiffSecondToFirstRunProperties.Any())
            {
                return false;
            }

            // Create a merged tag pair using the RunProperties from firstTagPair.
            mergedTagPair = BuildMergedTagPair(mergeCandidate.FirstTagPair.RunProperties);
            if (mergedTagPair == null)
            {
                return false;
            }

            // We update the secondTagPair to have what is not shared with FirstTagPair (recall that
            // secondTagPair is a superset in this case).
            UpdateFormattingTagPair(mergeCandidate.SecondTagPair, mergeCandidate.DiffSecondToFirstRunProperties);

            // The first pair's contents are placed before the narrowed second pair so the text
            // order is kept.
            MoveTagPairContentsInsideMerged(mergeCandidate.FirstTagPair, mergedTagPair);

            MoveTagPairInsideMerged(mergeCandidate.SecondTagPair, mergedTagPair);

            return true;
        }

        /// <summary>
        /// The result holds the properties of the first set that are absent from, or differ from,
        /// the second.
        /// </summary>
        private static RunProperties DiffRunProperties(
            RunProperties firstRunProperties,
            RunProperties secondRunProperties)
        {
            return firstRunProperties.Diff(secondRunProperties);
        }

        /// <summary>
        /// Builds a new <see cref="FormattingTagPair"/> object using the supplied <paramref
        /// name="commonProperties"/> to configure it.
        /// </summary>
        private FormattingTagPair BuildMergedTagPair(RunProperties commonProperties)
        {
            // We create a formatting tag pair.
            var mergedTagPair = CreateTagPairForRunProperties(commonProperties);

            if (mergedTagPair == null)
            {
                return null;
            }

            // Recorded so that MoveTagPairInsideMerged can later look up this pair's properties by
            // tag id.
            _formattingPropertiesForTagPairs[mergedTagPair.TagProperties.TagId] = commonProperties;
            return new FormattingTagPair(mergedTagPair, commonProperties);
        }

        /// <summary>
        /// Updates the formatting, as reflected in the <see cref="FormattingTagPair.TagPair"/>, for
        /// the given <see cref="FormattingTagPair"/> using the non-common <paramref
        /// name="runProperties"/> disjoint subset.
        /// </summary>
        private void UpdateFormattingTagPair(
            FormattingTagPair formattingTagPair,
            RunProperties runProperties)
        {
            // Old formatting is cleared first so that only the narrowed properties remain after
            // SetFormatting.
            ClearFormatting(formattingTagPair.TagPair);
            SetFormatting(formattingTagPair.TagPair, runProperties);
            formattingTagPair.RunProperties = runProperties;
            // The map is updated too, otherwise a nested merge would find the pair's old, wider
            // properties.
            _formattingPropertiesForTagPairs[formattingTagPair.TagPair.TagProperties.TagId] = runProperties;
        }

        /// <summary>
        /// Removes the tag content, the formatting and the formatting list metadata from a given tag pair.
        /// </summary>
        protected virtual void ClearFormatting(ITagPair cfTagPair)
        {
            cfTagPair.TagProperties.TagContent = string.Empty;
            cfTagPair.StartTagProperties.Formatting.Clear();
            cfTagPair.TagProperties.RemoveMetaData("FormattingList");
        }

        /// <summary>
        /// When a FormattingTagPair is the innermost element, it is simply moved as the innermost
        /// element of the <paramref name="merged"/> tag pair. When there are other
        /// FormattingTagPair objects already in the innermost position, then we attempt a further
        /// merge of tag pairs, since they are supposedly disjunct (see <seealso
        /// cref="TryMergeAdjacentTagPairs"/>).
        /// </summary>
        /// <param name="toMove">The FormattingTagPair element that is to be moved.</param>
        /// <param name="merged">
        /// The merged tag pair whose innermost element(s) would include the suppled
        /// <see cref="FormattingTagPair"/>.
        /// </param>
        private void MoveTagPairInsideMerged(
            FormattingTagPair toMove,
            FormattingTagPair merged)
        {
            // The last child is read before the move, so it is the pair that sits just before the
            // one being added.
            var innerMostTagPair = merged.TagPair.LastOrDefault() as ITagPair;
            toMove.TagPair.RemoveFromParent();
            merged.TagPair.Add(toMove.TagPair);

            // Only attempts to merge tag pairs when there is a pair within
            if (innerMostTagPair == null ||
                !innerMostTagPair.TagProperties.MetaDataContainsKey(
                    "ContentFormattingTagPairTypeKey"))
            {
                // Only content formatting tag pairs take part in a further merge; text or other
                // tags end the move here.
                return;
            }

            // This lookup throws if the inner tag pair was never recorded by this merger.
            var innerMostRunProperties = _formattingPropertiesForTagPairs[innerMostTagPair.TagProperties.TagId];
            var innerMost = new FormattingTagPair(innerMostTagPair, innerMostRunProperties);

            if (TryMergeAdjacentTagPairs(innerMost, toMove, out var newTagPair))
            {
                // The merge consumed both inner pairs, so the combined pair is added in their
                // place.
                merged.TagPair.Add(newTagPair.TagPair);
            }
        }

        /// <summary>
        /// Should both tag pairs share identical <see cref="RunProperties"/>, or when there is some
        /// intersection, then there is no need for the hybrid tag pair to repeat already established
        /// formatting in the contents of this tag pair element. In the case, instead hybrid tag pair
        /// would be created, and contents that would constitute of tag pairs with identical <see
        /// cref="RunProperties"/> instances would be moved one layer deeper.
        /// </summary>
        /// <param name="toMove">The FormattingTagPair element whose contents are to be moved.</param>
        /// <param name="merged">The merged FormattingTagPair whose contents are moved.</param>
        private static void MoveTagPairContentsInsideMerged(
            FormattingTagPair toMove,
            FormattingTagPair merged)
        {
            // The tag pair itself is dropped and only its children survive inside the merged pair.
            toMove.TagPair.RemoveFromParent();
            toMove.TagPair.MoveAllItemsTo(merged.TagPair);
        }


        protected abstract ITagPair CreateTagPairForRunProperties(RunProperties runProperties);

        protected abstract void SetFormatting(ITagPair tagPair, RunProperties runProperties);

        private class MergeCandidate
        {
            public FormattingTagPair FirstTagPair { get; set; }

            public FormattingTagPair SecondTagPair { get; set; }

            public RunProperties DiffFirstToSecondRunProperties { get; set; }

            public RunProperties DiffSecondToFirstRunProperties { get; set; }
        }
    }
}
