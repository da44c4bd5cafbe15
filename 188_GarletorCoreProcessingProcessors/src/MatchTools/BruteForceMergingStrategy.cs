/*
 * Pairs a run of several new matchables with one old matchable whose text equals their
 * concatenation, working only inside the gaps that earlier matching left unpaired.
 * GetUnmatchedRanges yields each stretch of unmatched new items, together with the old items that
 * lie between the partners of its matched neighbours. FindMatchesInRange tries each new segment of
 * a stretch against those old items in order. TryRangeMergeAndMatch joins new texts from one
 * paragraph unit until they equal the old text. Each merged new item then points at the same old
 * index, and the hashes are consumed on both providers.
 */
using Garletor.Core.Processing.Processors.PerfectMatch.MarkupData;
using Garletor.FileTypeSupport.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    internal class BruteForceMergingStrategy : MergingStrategyBase
    {
        internal BruteForceMergingStrategy(IMatchablesProvider oldData, IMatchablesProvider newData,
            int mergingDepth) : base(oldData, newData, mergingDepth) { }

        /// <summary>
        /// Returns how many new matchables were merged into the old item, or 0. The old text must
        /// be strictly longer than the first new text and must start with it. A match counts only
        /// once at least two segments are joined and the concatenation equals the old text exactly.
        /// Example: new "Hello " (segment), "&lt;b&gt;" (tag) and "world" (segment) against old
        /// "Hello &lt;b&gt;world" first become equal at the third item, with two segments, so 3 is
        /// returned.
        /// </summary>
        private int TryRangeMergeAndMatch(int newRangeStartIdx, int newRangeEndIdx, int refMatchableIdx)
        {
            var refText = _oldData.Matchables[refMatchableIdx].Text;

            // 1. Can match with (exactly) this ref matchable?
            if (refText.Length <= _newData.Matchables[newRangeStartIdx].Text.Length ||
                 !refText.StartsWith(_newData.Matchables[newRangeStartIdx].Text))
                return 0;

            var sb = new StringBuilder();
            var puIndex = _newData.Matchables[newRangeStartIdx].PuIndex;

            // 2. Try to merge  matchables in the new data range to create an exact match.
            for (int i = newRangeStartIdx, mergesCount = 0; mergesCount <= MergingDepth && i < newRangeEndIdx; i++)
            {
                // Merges never cross a paragraph unit; a different PuIndex abandons the whole
                // attempt.
                if (_newData.Matchables[i].PuIndex != puIndex)
                    return 0;

                sb.Append(_newData.Matchables[i].Text);
                if (_newData.Matchables[i].IsSegment())
                    mergesCount++;

                // A single segment, even with tags around it, is never accepted as a merge.
                if (mergesCount <= 1 || sb.ToString() != refText)
                    continue;

                // A concatenation that is equal but invalid fails outright; no longer run is
                // tried.
                if (!IsValidMerge(newRangeStartIdx, i + 1))
                    return 0;

                MarkAsMatched(newRangeStartIdx, i + 1, refMatchableIdx);
                return i - newRangeStartIdx + 1;
            }

            return 0;
        }

        /// <summary>
        /// Each new item in the half-open range is consumed, but the shared old item is consumed
        /// only once.
        /// </summary>
        private void MarkAsMatched(int newRangeStartIdx, int newRangeEndIdx, int refMatchableIdx)
        {
            for (var i = newRangeStartIdx; i < newRangeEndIdx; i++)
            {
                _newData.Matchables[i].Match = refMatchableIdx;
                _newData.UseItem(i, _newData.Matchables[i].Hash);
            }

            _oldData.UseItem(refMatchableIdx, _oldData.Matchables[refMatchableIdx].Hash);
        }

        /// <summary>
        /// Rejects a range in which two neighbouring items are both non-segments. Segment, tag,
        /// segment passes; segment, tag, tag, segment fails.
        /// </summary>
        private bool IsValidMerge(int startIdx, int endIdx)
        {
            for (int i = startIdx + 1; i < endIdx; i++)
            {
                if (i > 0 &&
                    !_newData.Matchables[i - 1].IsSegment() &&
                    !_newData.Matchables[i].IsSegment())
                {
                    return false;
                }
            }
            return true;
        }

        internal class UnmatchedRange
        {
            public Pair<int, int> NewMatchablesRange { get; }
            public Pair<int, int> ReferenceMatchablesRange { get; }

            public UnmatchedRange(Pair<int, int> newMatchablesRange, Pair<int, int> referenceMatchablesRange)
            {
                NewMatchablesRange = newMatchablesRange;
                ReferenceMatchablesRange = referenceMatchablesRange;
            }
        }

        internal override int FindMatches()
        {
            var result = 0;
            foreach (var unmatchedRange in GetUnmatchedRanges())
            {
                var newRangeStartIdx = unmatchedRange.NewMatchablesRange.First;
                var newRangeEndIdx = unmatchedRange.NewMatchablesRange.Second;
                var refRangeStartIdx = unmatchedRange.ReferenceMatchablesRange.First;
                var refRangeLastIdx = unmatchedRange.ReferenceMatchablesRange.Second;
                var lastMatchedRefIdx = refRangeStartIdx - 1;

                FindMatchesInRange(newRangeStartIdx, newRangeEndIdx, refRangeLastIdx,
                    ref lastMatchedRefIdx, ref result);
            }

            return result;
        }

        /// <summary>
        /// The old search resumes after the last old index that produced a merge, which keeps pairs
        /// in document order. The loop stops when fewer than two new items remain, because a merge
        /// needs at least two.
        /// </summary>
        private void FindMatchesInRange(int newRangeStartIdx, int newRangeEndIdx, int refRangeEndIdx,
            ref int lastMatchedRefIdx, ref int matchesCount)
        {
            var newMatchableIdx = newRangeStartIdx;
            while (newMatchableIdx < newRangeEndIdx - 1)
            {
                var mergedIndex = 0;
                for (var refMatchableIdx = lastMatchedRefIdx + 1; refMatchableIdx < refRangeEndIdx &&
                    newMatchableIdx < newRangeEndIdx;
                    refMatchableIdx++)
                {
                    if (!_newData.Matchables[newMatchableIdx].IsSegment()) continue;
                    mergedIndex = TryRangeMergeAndMatch(newMatchableIdx, newRangeEndIdx, refMatchableIdx);
                    if (mergedIndex > 0)
                        lastMatchedRefIdx = refMatchableIdx;
                    newMatchableIdx += mergedIndex;
                    matchesCount += mergedIndex;
                }

                // mergedIndex holds only the last attempt's result, and a positive result has
                // already advanced newMatchableIdx, so every pass moves forward.
                if (mergedIndex == 0)
                    newMatchableIdx++;
            }
        }

        /// <summary>
        /// Yields gaps lazily, so each gap reflects Match values at the moment it is reached.
        /// Example: take new items matched to old 0, unmatched, unmatched, matched to old 3,
        /// unmatched, with six old items. This gives new [1,3) with old [1,3), then new [4,5) with
        /// old [4,6).
        /// </summary>
        internal IEnumerable<UnmatchedRange> GetUnmatchedRanges()
        {
            int newMatchablesEndIdx = -1;
            do
            {
                // get first index of the next unmatched range, which:
                //  1. starts after the end of the prev range (newMatchablesEndIdx)
                //  2. is, obviously, not matched
                var newMatchablesStartIdx = _newData.Matchables
                    .FindIndex(newMatchablesEndIdx + 1, m => !m.IsMatched());
                // Past this check, the item just before the gap is always matched, so its Match
                // below is a real old index.
                if (newMatchablesStartIdx < 0) break;

                // find the start of the matching (for the unmathed) range in the ref, based on the prev range or from the beginning  
                var refMatchablesStartIdx = newMatchablesStartIdx > 0
                    ? _newData.Matchables[newMatchablesStartIdx - 1].Match + 1
                    : 0;

                // get:
                // 1. start of the next matched range (if not found then ignore index in the prev line)
                // 2. first index of the next matched range, using the above and assigning to "newMatchablesEndIdx" for the next loop
                newMatchablesEndIdx = _newData.Matchables
                    .FindIndex(newMatchablesStartIdx + 1, m => m.IsMatched()); 

                int refMatchablesEndIdx;
                if (newMatchablesEndIdx < 0)
                {
                    newMatchablesEndIdx = _newData.Matchables.Count;
                    refMatchablesEndIdx = _oldData.Matchables.Count;
                }
                else
                {
                    // When matches are out of order this can fall before the old start; the length
                    // check below skips such gaps.
                    refMatchablesEndIdx = _newData.Matchables[newMatchablesEndIdx].Match;
                }

                // An empty range on either side skips this gap only; later gaps are still searched.
                if (newMatchablesEndIdx - newMatchablesStartIdx < 1 || refMatchablesEndIdx - refMatchablesStartIdx < 1)
                    continue;

                yield return new UnmatchedRange(
                    new Pair<int, int>(newMatchablesStartIdx, newMatchablesEndIdx),
                    new Pair<int, int>(refMatchablesStartIdx, refMatchablesEndIdx));
            } while (newMatchablesEndIdx < _newData.Matchables.Count);
        }
    }
}
