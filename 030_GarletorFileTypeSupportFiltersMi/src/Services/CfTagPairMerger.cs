/*
 * Builds content formatting tag pairs for run properties and merges two adjacent ones under a new
 * outer tag pair. The properties are diffed both ways, and which diffs are empty picks one of four
 * cases: identical, both differing but sharing something, first holding more, or second holding
 * more. The properties of every tag pair built are kept by tag id, so a tag pair already in the
 * tree can take part in a later merge. Subclasses decide how a tag pair is made and how formatting
 * is written on it.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Merges adjacent content formatting tag pairs: what both format alike goes into one outer tag
    /// pair, what each formats apart stays in an inner tag pair of its own.
    /// </summary>
    internal abstract class CfTagPairMerger<T> where T : IRunProperties<T>
    {
        /// <summary>
        /// Metadata key marking a content formatting tag pair; only such tag pairs are merged again
        /// when another is moved in after them.
        /// </summary>
        private const string ContentFormattingTagPairTypeKey = "ContentFormattingTagPairTypeKey";

        /// <summary>
        /// Run properties of each tag pair built or updated here, by tag id;
        /// MoveTagPairInsideMerged reads it to rebuild a FormattingTagPair from a bare tag pair.
        /// </summary>
        private readonly IDictionary<TagId, T> _formattingPropertiesForTagPairs = new Dictionary<TagId, T>();

        /// <summary>
        /// Forgets the properties of the tag pairs built so far, as a new paragraph starts.
        /// </summary>
        public void ClearFormattingProperties()
        {
            _formattingPropertiesForTagPairs.Clear();
        }

        /// <summary>
        /// Merges two adjacent formatting tag pairs into a new one when they format something
        /// alike; the tag pairs given are emptied into it.
        /// </summary>
        public bool TryMergeAdjacentTagPairs(FormattingTagPair<T> firstTagPair, FormattingTagPair<T> secondTagPair, out FormattingTagPair<T> mergedTagPair)
        {
            // For example, bold italic followed by bold gives an italic diff one way and an empty
            // one the other, which picks the first-includes-second case.
            var candidate = new MergeCandidate
            {
                FirstTagPair = firstTagPair,
                SecondTagPair = secondTagPair,
                DiffFirstToSecond = firstTagPair.RunProperties.Diff(secondTagPair.RunProperties),
                DiffSecondToFirst = secondTagPair.RunProperties.Diff(firstTagPair.RunProperties)
            };

            // The case checks exclude one another, so at most one gets past its check; if that
            // case then builds no tag pair, or nothing is shared, no merge happens.
            return TryMergeIdenticalFormatting(candidate, out mergedTagPair)
                || TryMergeCommonButNotIdenticalFormatting(candidate, out mergedTagPair)
                || TryMergeWhenFirstIncludesSecond(candidate, out mergedTagPair)
                || TryMergeWhenSecondIncludesFirst(candidate, out mergedTagPair);
        }

        /// <summary>
        /// Builds a formatting tag pair for the properties and remembers them for later merges.
        /// </summary>
        public FormattingTagPair<T> BuildFormattingTagPair(T runProperties)
        {
            var tagPair = CreateTagPairForRunProperties(runProperties);
            // With no tag pair from the subclass, nothing is remembered and null is returned.
            if (tagPair == null)
            {
                return null;
            }

            _formattingPropertiesForTagPairs[tagPair.TagProperties.TagId] = runProperties;
            return new FormattingTagPair<T>(tagPair, runProperties);
        }

        protected abstract ITagPair CreateTagPairForRunProperties(T runProperties);

        protected abstract void SetFormatting(ITagPair tagPair, T runProperties);

        protected virtual void ClearFormatting(ITagPair cfTagPair)
        {
            // Empties the tag content, the start tag formatting and the FormattingList metadata,
            // so SetFormatting starts from nothing.
            cfTagPair.TagProperties.TagContent = string.Empty;
            cfTagPair.StartTagProperties.Formatting?.Clear();
            cfTagPair.TagProperties.RemoveMetaData("FormattingList");
        }

        private bool TryMergeIdenticalFormatting(MergeCandidate candidate, out FormattingTagPair<T> mergedTagPair)
        {
            mergedTagPair = null;
            if (candidate.DiffFirstToSecond.Any() || candidate.DiffSecondToFirst.Any())
            {
                return false;
            }

            // Both format the same: their contents go into one new tag pair, first then second.
            mergedTagPair = BuildFormattingTagPair(candidate.FirstTagPair.RunProperties);
            // No tag pair means false is returned before anything is moved, so both originals stay
            // as they were.
            if (mergedTagPair == null)
            {
                return false;
            }

            MoveTagPairContentsInsideMerged(candidate.FirstTagPair, mergedTagPair);
            MoveTagPairContentsInsideMerged(candidate.SecondTagPair, mergedTagPair);
            return true;
        }

        private bool TryMergeCommonButNotIdenticalFormatting(MergeCandidate candidate, out FormattingTagPair<T> mergedTagPair)
        {
            mergedTagPair = null;
            if (!candidate.DiffFirstToSecond.Any() || !candidate.DiffSecondToFirst.Any())
            {
                return false;
            }

            // Bold italic followed by bold underline, for example, gives bold outside, with italic
            // and underline inside.
            var commonRunProperties = candidate.FirstTagPair.RunProperties.Intersect(candidate.SecondTagPair.RunProperties);
            if (!commonRunProperties.Any())
            {
                return false;
            }

            // The outer tag pair carries what both share; each inner one keeps only its own.
            mergedTagPair = BuildFormattingTagPair(commonRunProperties);
            if (mergedTagPair == null)
            {
                return false;
            }

            // Both inner pairs are reduced before moving, so when the second is moved in, the
            // attempt to merge it with the first compares only what is left.
            UpdateFormattingTagPair(candidate.FirstTagPair, candidate.DiffFirstToSecond);
            UpdateFormattingTagPair(candidate.SecondTagPair, candidate.DiffSecondToFirst);
            MoveTagPairInsideMerged(candidate.FirstTagPair, mergedTagPair);
            MoveTagPairInsideMerged(candidate.SecondTagPair, mergedTagPair);
            return true;
        }

        private bool TryMergeWhenFirstIncludesSecond(MergeCandidate candidate, out FormattingTagPair<T> mergedTagPair)
        {
            mergedTagPair = null;
            if (!candidate.DiffFirstToSecond.Any() || candidate.DiffSecondToFirst.Any())
            {
                return false;
            }

            // The second's formatting becomes the outer pair; the first keeps an inner tag pair
            // with its extra formatting and the second's contents go straight in, so bold wraps an
            // italic pair holding the first text, then the second text.
            mergedTagPair = BuildFormattingTagPair(candidate.SecondTagPair.RunProperties);
            if (mergedTagPair == null)
            {
                return false;
            }

            UpdateFormattingTagPair(candidate.FirstTagPair, candidate.DiffFirstToSecond);
            MoveTagPairInsideMerged(candidate.FirstTagPair, mergedTagPair);
            MoveTagPairContentsInsideMerged(candidate.SecondTagPair, mergedTagPair);
            return true;
        }

        private bool TryMergeWhenSecondIncludesFirst(MergeCandidate candidate, out FormattingTagPair<T> mergedTagPair)
        {
            mergedTagPair = null;
            if (candidate.DiffFirstToSecond.Any() || !candidate.DiffSecondToFirst.Any())
            {
                return false;
            }

            // Mirror of the case above: the first's contents go straight in, and the second keeps
            // an inner tag pair with its extra formatting.
            mergedTagPair = BuildFormattingTagPair(candidate.FirstTagPair.RunProperties);
            if (mergedTagPair == null)
            {
                return false;
            }

            UpdateFormattingTagPair(candidate.SecondTagPair, candidate.DiffSecondToFirst);
            MoveTagPairContentsInsideMerged(candidate.FirstTagPair, mergedTagPair);
            MoveTagPairInsideMerged(candidate.SecondTagPair, mergedTagPair);
            return true;
        }

        private void UpdateFormattingTagPair(FormattingTagPair<T> formattingTagPair, T runProperties)
        {
            ClearFormatting(formattingTagPair.TagPair);
            SetFormatting(formattingTagPair.TagPair, runProperties);
            // Wrapper and remembered properties are updated together, so later merges of this tag
            // pair see the reduced properties.
            formattingTagPair.RunProperties = runProperties;
            _formattingPropertiesForTagPairs[formattingTagPair.TagPair.TagProperties.TagId] = runProperties;
        }

        private void MoveTagPairInsideMerged(FormattingTagPair<T> toMove, FormattingTagPair<T> merged)
        {
            // The tag pair that sits just before the one being added may merge with it in turn.
            var innerMostTagPair = merged.TagPair.LastOrDefault() as ITagPair;
            toMove.TagPair.RemoveFromParent();
            merged.TagPair.Add(toMove.TagPair);

            // Merging is tried only when the merged pair already ended in a remembered content
            // formatting tag pair. In the common case the first inner pair enters an empty pair
            // and stops here, and the second then finds the first as the last item.
            if (innerMostTagPair == null ||
                !innerMostTagPair.TagProperties.MetaDataContainsKey(ContentFormattingTagPairTypeKey) ||
                !_formattingPropertiesForTagPairs.TryGetValue(innerMostTagPair.TagProperties.TagId, out var innerMostRunProperties))
            {
                return;
            }

            var innerMost = new FormattingTagPair<T>(innerMostTagPair, innerMostRunProperties);
            if (TryMergeAdjacentTagPairs(innerMost, toMove, out var newTagPair))
            {
                // Both inner pairs were detached by the merge, so the new pair goes in their
                // place; such a merge can recurse through this method.
                merged.TagPair.Add(newTagPair.TagPair);
            }
        }

        private static void MoveTagPairContentsInsideMerged(FormattingTagPair<T> toMove, FormattingTagPair<T> merged)
        {
            toMove.TagPair.RemoveFromParent();
            toMove.TagPair.MoveAllItemsTo(merged.TagPair);
        }

        private class MergeCandidate
        {
            public FormattingTagPair<T> FirstTagPair { get; set; }

            public FormattingTagPair<T> SecondTagPair { get; set; }

            public T DiffFirstToSecond { get; set; }

            public T DiffSecondToFirst { get; set; }
        }
    }
}
