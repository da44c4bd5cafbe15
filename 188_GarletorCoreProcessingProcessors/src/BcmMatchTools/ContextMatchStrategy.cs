using System;
using System.Collections.Generic;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools
{
    /// <summary>
    /// Match segments in the project model according to Matchables in the project and other project preceding it
    /// using context match.
    /// </summary>
    /// <remarks>
    /// Method "FindMatches" tries find matching score out of existing Matchables without input of new more accurate 
    /// information
    /// </remarks>
    internal class ContextMatchStrategy : MatchingStrategy
    {
        /// <summary>
        /// Set to true to use default context matching behavior in Studio, which performs greedy matching - it will match 
        /// segments in the new project according to the preceding segments, even if that match has already been used 
        /// somewhere else.
        /// 
        /// Set to false to use strict matching, which checks whether a match has been used before and does not allow it a 
        /// second time.
        /// </summary>
        public bool StrictDuplicateMatching { get; }

        /// <summary>
        /// strictDuplicateMatching false allows one old segment to serve several new segments.
        /// </summary>
        internal ContextMatchStrategy(IMatchablesProvider oldData, IMatchablesProvider newData, bool strictDuplicateMatching)
            : base(oldData, newData)
        {
            StrictDuplicateMatching = strictDuplicateMatching;
        }

        /// <summary>
        /// Try to find out some matching score
        /// </summary>
        internal override int FindMatches()
        {
            // The start check runs first, so its match is already in place before the context
            // pass.
            var result = CheckStartSegment();
            result += MatchOnContext();

            return result;
        }

        /// <summary>
        /// Checks whether the first unmatched segment matches the first segment in the old data.
        /// If it does - it will add 1 into the final score, otherwise 0.
        /// </summary>
        private int CheckStartSegment()
        {
            // Only the first unmatched new segment is compared, and only with the first old
            // segment. Any result from that old segment ends the search.
            for (int i = 0; i < _newData.Matchables.Count; i++)
            {
                var matchable = _newData.Matchables[i];
                if (matchable.IsSegment() && !matchable.IsMatched())
                {
                    for (int j = 0; j < _oldData.Matchables.Count; j++)
                    {
                        // check if the segments have the same hash and is already not used
                        var res = IsMatchElement(j, i);
                        if (res != null)
                        {
                            return res.Value ? 1 : 0;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns null when the old item is not a segment, so the caller keeps looking. Returns
        /// false when an old segment is found but cannot be used.
        /// </summary>
        private bool? IsMatchElement(int oldIndex, int newIndex)
        {
            if (!_oldData.Matchables[oldIndex].IsSegment())
            {
                return null;
            }

            if (!_oldData.Matchables[oldIndex].IsMatched() &&
                _newData.Matchables[newIndex].Hash == _oldData.Matchables[oldIndex].Hash)
            {
                MatchElement(oldIndex, newIndex);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Try to match according to the previous known anchor positions
        /// </summary>
        private int MatchOnContext()
        {
            int result = 0;
            bool again = true;
            int newIndex = 0;

            while (again)
            {
                again = false;
                // Starts at 1 because item 0 has no previous segment to give context. After each
                // match the scan resumes after it, and it ends when a pass finds nothing.
                for (var i = newIndex + 1; i < _newData.Matchables.Count; i++) // Here is used whole sequence, also matched ranges. Phase is named "context match" . So we can go back behind the known "old" matched pair range.
                {
                    newIndex = i;
                    if (_newData.Matchables[i].IsSegment() && !_newData.Matchables[i].IsMatched())
                    {
                        again = IsMatch(i);
                        if (again)
                        {
                            result++;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        private bool IsMatch(int newIndex)
        {
            // Context is the nearest earlier segment. Without one no match is made.
            var prevContent = GetPreviousContentMatchable(_newData.Matchables, newIndex);
            if (prevContent == null)
            {
                return false;
            }

            //match format tags- hash can be matched without index so compare elements
            for (var i = 1; i < _oldData.Matchables.Count; i++)
            {
                if (_oldData.Matchables[i].IsSegment() && _newData.Matchables[newIndex].Hash == _oldData.Matchables[i].Hash && OldMatchingCondition(i))
                {
                    //try to match segments according to the next, previous segments
                    //the idea in context is to match the tags first then text - so if text does not match , it's not important
                    var prevContentOld = GetPreviousContentMatchable(_oldData.Matchables, i);
                    // Contexts are compared by hash only, not by whether the two previous segments
                    // were matched to each other.
                    if (prevContentOld != null && prevContent.Hash == prevContentOld.Hash)
                    {
                        int idx = ReassignOldIndexInCaseOfDuplicates(newIndex, i);
                        MatchElement(idx, newIndex);
                        return true;
                    }
                }
            }

            return false;
        }


        private bool OldMatchingCondition(int oldIndex)
        {
            return !StrictDuplicateMatching || !_oldData.Matchables[oldIndex].IsMatched(); // Strict matching => Old matchable must NOT be already matched !!!.   No matching may be done in the same old matchable twice.
        }

        /// <summary>
        /// If an earlier new item with this hash already points to oldIndex, the code tries the old
        /// segment that follows the old match of the previous new segment. It uses that segment
        /// only when it is unmatched and has the same hash.
        /// </summary>
        private int ReassignOldIndexInCaseOfDuplicates(int newIndex, int oldIndex)
        {
            int hash = _newData.Matchables[newIndex].Hash;
            if (GetPreviousMatchableWithIdenticalTextAndSameMatch(_newData.Matchables, newIndex, oldIndex, hash) == null)
            {
                return oldIndex;
            }
            var previousContentMatchable = GetPreviousContentMatchable(_newData.Matchables, newIndex);
            if (previousContentMatchable == null)
            {
                return oldIndex;
            }

            var nextContentMatchable = GetNextContentMatchable(_oldData.Matchables, previousContentMatchable.Match);
            if (nextContentMatchable != null && !nextContentMatchable.IsMatched() && nextContentMatchable.Hash == hash)
            {
                for (int i = 0; i < _oldData.Matchables.Count; i++)
                {
                    // Locates the chosen old segment's index by equality against each old item.
                    if (_oldData.Matchables[i].Equals(nextContentMatchable))
                    {
                        return i;
                    }
                }
            }

            return oldIndex;
        }

       
        private static Matchable GetPreviousMatchableWithIdenticalTextAndSameMatch(IReadOnlyList<Matchable> matchables, int newIndex, int oldIndexMatch, int hash)
        {
            for (var i = newIndex - 1; i >= 0; i--)
            {
                if (matchables[i].Hash == hash && matchables[i].Match == oldIndexMatch)
                {
                    return matchables[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Skips non-segment items. Returns null when no segment precedes index.
        /// </summary>
        private static Matchable GetPreviousContentMatchable(IReadOnlyList<Matchable> matchables, int index)
        {
            var i = index - 1;
            while (i >= 0 && !matchables[i].IsSegment())
            {
                i--;
            }

            return i < 0 ? null : matchables[i];
        }

        private static Matchable GetNextContentMatchable(IReadOnlyList<Matchable> matchables, int index)
        {
            var i = index + 1;
            while (i < matchables.Count && !matchables[i].IsSegment())
            {
                i++;
            }
            return i >= matchables.Count ? null : matchables[i];
        }

        private void MatchElement(int oldIndex, int newIndex)
        {
            var hash = _newData.Matchables[newIndex].Hash;
            _newData.Matchables[newIndex].Match = oldIndex;
            // The old item's back-reference is written only in strict mode, the mode in which
            // OldMatchingCondition refuses old items that are already matched.
            if (StrictDuplicateMatching)
            {
                _oldData.Matchables[oldIndex].Match = newIndex;
            }

            _newData.UseItem(newIndex, hash);
            _oldData.UseItem(oldIndex, hash);
        }
    }
}
