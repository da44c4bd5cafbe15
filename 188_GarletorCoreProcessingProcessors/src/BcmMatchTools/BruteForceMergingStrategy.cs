/*
 * Merges runs of unmatched new matchables whose joined text equals one reference matchable, after
 * earlier strategies have set some matches. FindMatches takes gaps from GetUnmatchedRanges, each a
 * half-open span of unmatched new matchables paired with the reference span between its matched
 * neighbours. FindMatchesInRange walks reference indices only forward and calls
 * TryRangeMergeAndMatch at each new segment. On a hit, MarkAsMatched points every merged new
 * matchable at that reference index and records use on both providers. Ranges are yielded lazily,
 * so each one is computed after the previous range's matches are stored.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools
{
    internal class BruteForceMergingStrategy : MergingStrategyBase
    {
        internal BruteForceMergingStrategy(IMatchablesProvider oldData, IMatchablesProvider newData, int mergingDepth) : base(oldData, newData, mergingDepth)
        {
        }

        /// <summary>
        /// Returns how many new matchables were merged into refMatchableIdx, or 0 if no merge fits;
        /// newRangeEndIdx is exclusive.
        /// </summary>
        private int TryRangeMergeAndMatch(int newRangeStartIdx, int newRangeEndIdx, int refMatchableIdx)
        {
            string refMatchableText = _oldData.Matchables[refMatchableIdx].Text;
            // The reference text must be strictly longer than the first piece and start with it,
            // so a single piece can never match on its own.
            if (refMatchableText.Length <= _newData.Matchables[newRangeStartIdx].Text.Length ||
                !refMatchableText.StartsWith(_newData.Matchables[newRangeStartIdx].Text))
            {
                return 0;
            }

            // Matching can be done only with group of matchables inside single content
            StringBuilder evaluatedText = new StringBuilder();
            // Every merged piece must share the first piece's PuIndex; crossing into another one
            // aborts with 0.
            int matchedPuIndex = _newData.Matchables[newRangeStartIdx].PuIndex;

            // The scan stops once the segment count passes MergingDepth or the range ends.
            for (int segCount = 0, newMatchableIdx = newRangeStartIdx; segCount <= MergingDepth && newMatchableIdx < newRangeEndIdx; newMatchableIdx++)
            {
                if (_newData.Matchables[newMatchableIdx].PuIndex != matchedPuIndex)
                {
                    return 0;
                }

                evaluatedText.Append(_newData.Matchables[newMatchableIdx].Text);
                if (_newData.Matchables[newMatchableIdx].IsSegment())
                {
                    segCount++;
                }

                // Needs at least two segments and an exact text match. Example: "Hello " and
                // "world." joined equal the reference "Hello world.", giving 2.
                if (segCount > 1 && evaluatedText.ToString() == refMatchableText)
                {
                    // The end index is exclusive, hence the +1.
                    if (!IsValidMerge(newRangeStartIdx, newMatchableIdx + 1))
                    {
                        return 0;
                    }
                    MarkAsMatched(newRangeStartIdx, newMatchableIdx + 1, refMatchableIdx);
                    return newMatchableIdx - newRangeStartIdx + 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// All new matchables in [start, end) point to one reference index, while the reference
        /// item is used once.
        /// </summary>
        private void MarkAsMatched(int newRangeStartIdx, int newRangeEndIdx, int refMatchableIdx)
        {
            for (int newMatchableIdx = newRangeStartIdx; newMatchableIdx < newRangeEndIdx; newMatchableIdx++)
            {
                _newData.Matchables[newMatchableIdx].Match = refMatchableIdx;
                _newData.UseItem(newMatchableIdx, _newData.Matchables[newMatchableIdx].Hash);
            }
                
            _oldData.UseItem(refMatchableIdx, _oldData.Matchables[refMatchableIdx].Hash);
        }

        /// <summary>
        /// Rejects a merge in which two non-segment matchables sit next to each other inside the
        /// range.
        /// </summary>
        private bool IsValidMerge(int startIdx, int endIdx)
        {
            for (int i = startIdx + 1; i < endIdx; i++)
            {
                if (i > 0 && !_newData.Matchables[i - 1].IsSegment() && !_newData.Matchables[i].IsSegment())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The returned count is the number of new matchables consumed, not the number of merges.
        /// </summary>
        internal override int FindMatches()
        {
            int matchesCount = 0;
            var unmatchedRanges = GetUnmatchedRanges();

            foreach (var unmatchedRange in unmatchedRanges)
            {
                var newRangeStart = unmatchedRange.NewMatchablesRange.First;
                var newRangeEnd = unmatchedRange.NewMatchablesRange.Second;

                var refRangeStart = unmatchedRange.ReferenceMatchablesRange.First;
                var refRangeEnd = unmatchedRange.ReferenceMatchablesRange.Second;

                // Starting one below the range start makes the reference search begin at
                // refRangeStart.
                int lastMatchedRefIdx = refRangeStart - 1;
                FindMatchesInRange(newRangeStart, newRangeEnd, refRangeEnd, ref lastMatchedRefIdx, ref matchesCount);
            }

            return matchesCount;
        }

        private void FindMatchesInRange(int newRangeStartIdx, int newRangeEndIdx, int refRangeEndIdx, ref int lastMatchedRefIdx, ref int matchesCount)
        {
            // The scan stops one before the end, because a merge needs at least two matchables.
            for (int newMatchableIdx = newRangeStartIdx; newMatchableIdx < newRangeEndIdx - 1;)
            {
                int consumedMatchables = 0;

                // Reference indices only move past the last match, which keeps matches in document
                // order.
                for (int refMatchableIdx = lastMatchedRefIdx + 1; refMatchableIdx < refRangeEndIdx && newMatchableIdx < newRangeEndIdx; refMatchableIdx++)
                {
                    if (_newData.Matchables[newMatchableIdx].IsSegment())
                    {
                        consumedMatchables = TryRangeMergeAndMatch(newMatchableIdx, newRangeEndIdx, refMatchableIdx);
                        if (consumedMatchables > 0)
                        {
                            lastMatchedRefIdx = refMatchableIdx;
                        }
                        // After a merge the new index jumps past the consumed pieces, and the
                        // search continues with the next reference index.
                        newMatchableIdx += consumedMatchables;
                        matchesCount += consumedMatchables;
                    }
                }

                // When nothing was consumed, the loop moves on to the next new matchable; without
                // this it would not progress.
                if (consumedMatchables == 0)
                {
                    newMatchableIdx++;
                }
            }
        }

        /// <summary>
        /// Finds all subsequences of matchables with no matches, and their suggested match ranges in reference MatchablesData
        /// </summary>
        /// <returns>Returns collection of pairs: Pair<UnmatchedSubsequenceRange, SuggestedMatchRange></returns>
        internal IEnumerable<UnmatchedRange> GetUnmatchedRanges()
        {
            // Starting at -1 makes the first search begin at index 0.
            int newMatchablesEndIdx = -1;

            do
            {
                // Find any unmatched subsequence in MergedData
                var newMatchablesStartIdx = _newData.Matchables.FindIndex(newMatchablesEndIdx + 1, m => !m.IsMatched());
                if(newMatchablesStartIdx < 0)
                {
                    yield break;
                }

                // Find score boundaries for matching - sequence of matchables between previous and next matched matchables calculated index range in referenceMatchables data
                int refMatchablesStartIdx = newMatchablesStartIdx > 0 ? _newData.Matchables[newMatchablesStartIdx - 1].Match + 1 : 0;

                // find score range end (next matched pair)
                newMatchablesEndIdx = _newData.Matchables.FindIndex(newMatchablesStartIdx + 1, m => m.IsMatched());

                // Example: new [M→0, U, U, M→5] gives new range [1,3) and reference range [1,5).
                // With no later match, both ends run to their list counts.
                int refMatchablesEndIdx;
                if (newMatchablesEndIdx < 0)
                {
                    newMatchablesEndIdx = _newData.Matchables.Count;
                    refMatchablesEndIdx = _oldData.Matchables.Count;
                }
                else
                {
                    refMatchablesEndIdx = _newData.Matchables[newMatchablesEndIdx].Match;
                }

                // An empty range on either side skips only this range.
                if (newMatchablesEndIdx - newMatchablesStartIdx < 1 || refMatchablesEndIdx - refMatchablesStartIdx < 1)
                {
                    // no reference range - leave this range for context matching
                    continue;
                }

                // Both pairs are half-open: First is inclusive and Second is exclusive.
                yield return new UnmatchedRange(new Pair<int, int>(newMatchablesStartIdx, newMatchablesEndIdx), new Pair<int, int>(refMatchablesStartIdx, refMatchablesEndIdx));

            } while (newMatchablesEndIdx < _newData.Matchables.Count);

        }

        /// <summary>
        /// Pairs an unmatched span of new matchables with the reference span it may be matched
        /// against.
        /// </summary>
        internal class UnmatchedRange
        {
            public Pair<int, int> NewMatchablesRange { get; }

            public Pair<int, int> ReferenceMatchablesRange { get; }

            public UnmatchedRange(Pair<int,int> newMatchablesRange, Pair<int,int> referenceMatchablesRange)
            {
                NewMatchablesRange = newMatchablesRange;
                ReferenceMatchablesRange = referenceMatchablesRange;
            }
        }

    }
}
