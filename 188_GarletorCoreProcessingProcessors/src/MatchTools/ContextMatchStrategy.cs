/*
 * Matches unmatched new segments to old segments with the same hash when the nearest preceding
 * segments on both sides also share a hash. CheckStartSegment first tries the first unmatched new
 * segment against the first old segment alone. MatchOnContext then sweeps forward one match at a
 * time through IsMatch, which can move a match to a later duplicate old segment. In strict
 * duplicate mode both sides record each pairing and matched old segments are skipped; otherwise
 * only the new side records it, so one old segment can serve several new ones.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    internal class ContextMatchStrategy : MatchingStrategy
    {
        public bool StrictDuplicateMatching { get; }

        internal ContextMatchStrategy(IMatchablesProvider oldData, IMatchablesProvider newData, bool strictDuplicateMatching) : base(oldData, newData)
        {
            StrictDuplicateMatching = strictDuplicateMatching;
        }

        internal override int FindMatches()
        {
            // we also have to consider the case that the first match in the document is a segement
            var res = CheckStartSegment();
            return res + MatchOnContext();
        }

        /// <summary>
        /// Only the first old segment is considered: non-segments yield null and are passed over,
        /// and the first segment's answer ends the method with 1 or 0.
        /// </summary>
        private int CheckStartSegment()
        {
            for (int n = 0; n < _newData.Matchables.Count; n++)
            {
                var matchable = _newData.Matchables[n];
                if (!(matchable.IsSegment() && !matchable.IsMatched()))
                    continue;

                for (int o = 0; o < _oldData.Matchables.Count; o++)
                {
                    var test = IsMatchElement(o, n);
                    if (test == true) return 1;
                    if (test == false) return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Null skips an old non-segment; true means matched; false means the old segment is
        /// already taken or has another hash.
        /// </summary>
        private bool? IsMatchElement(int oldIndex, int newIndex)
        {
            if (!_oldData.Matchables[oldIndex].IsSegment())
                return null;

            if (!_oldData.Matchables[oldIndex].IsMatched() && _newData.Matchables[newIndex].Hash == _oldData.Matchables[oldIndex].Hash)
            {
                MatchElement(oldIndex, newIndex);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Index 0 is never examined here, and it could not match because IsMatch needs a preceding
        /// segment. Each match restarts the scan just after itself, and a pass without a match ends
        /// the loop.
        /// </summary>
        private int MatchOnContext()
        {
            int matches = 0;

            bool foundMatch = true;
            int iteratorStart = 0;

            while (foundMatch)
            {
                foundMatch = false;
                for (int n1 = (iteratorStart + 1); n1 < _newData.Matchables.Count; n1++)
                {
                    iteratorStart = n1;

                    Matchable matchable = _newData.Matchables[n1];
                    // search next unmatched segment matchable in new Data
                    if (matchable.IsSegment() && !matchable.IsMatched())
                    {
                        foundMatch = IsMatch(n1);
                        if (foundMatch)
                        {
                            // if match found search next
                            matches++;
                            break; 
                        }
                    }
                }
            }

            return matches;
        }

        /// <summary>
        /// The old scan starts at 1, since old index 0 has no predecessor; the first old candidate
        /// whose own hash and predecessor hash both agree wins.
        /// </summary>
        private bool IsMatch(int newIndex)
        {
            Matchable newPreviousMatchable = GetPreviousContentMatchable(_newData.Matchables, newIndex);

            if (newPreviousMatchable == null)
                return false;

            for (int oldIndex = 1; oldIndex < _oldData.Matchables.Count; oldIndex++)
            {
                if (_oldData.Matchables[oldIndex].IsSegment() && (_newData.Matchables[newIndex].Hash == _oldData.Matchables[oldIndex].Hash) && OldMatchingCondition(oldIndex))
                {
                    // compare previous neighbour matchable in new data with - we need to find the same element in old data
                    Matchable oldPreviousMatchable = GetPreviousContentMatchable(_oldData.Matchables, oldIndex);
                    
                    if( oldPreviousMatchable != null &&  newPreviousMatchable.Hash == oldPreviousMatchable.Hash)
                    {
                        // reassign eg if there are duplicates in the new data
                        int adaptedOldIndex = ReassignOldIndexInCaseOfDuplicates(newIndex, oldIndex);
                        MatchElement(adaptedOldIndex, newIndex);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Non-strict mode lets an already matched old segment be chosen again.
        /// </summary>
        private bool OldMatchingCondition(int oldIndex)
        {
             return !StrictDuplicateMatching || !_oldData.Matchables[oldIndex].IsMatched();
        }

        /// <summary>
        /// Applies when an earlier new segment with the same hash already points at oldIndex. The
        /// match then moves to the old segment after the old partner of the new predecessor, if
        /// that segment is unmatched and has the same hash. Example, non-strict: old and new are
        /// both P A P A, new 1 is paired with old 1 and new 2 with old 2. New 3 first finds old 1,
        /// but is moved to old 3.
        /// </summary>
        private int ReassignOldIndexInCaseOfDuplicates(int newIndex, int oldIndex)
        {
            var hash = _newData.Matchables[newIndex].Hash;
            var matchablesWithIdenticalTextInNewData = GetPreviousMatchableWithIdenticalTextAndSameMatch(_newData.Matchables, newIndex, oldIndex, hash);
            if (matchablesWithIdenticalTextInNewData==null) return oldIndex;

            Matchable predecessorContent = GetPreviousContentMatchable(_newData.Matchables, newIndex);
            if (predecessorContent == null)
                return oldIndex;

            Matchable successorContent = GetNextContentMatchable(_oldData.Matchables, predecessorContent.Match);

            if (successorContent != null && !successorContent.IsMatched() && successorContent.Hash == hash)
            {
                for (int n = 0; n < _oldData.Matchables.Count; n++)
                {
                    // Matchable does not override Equals, so this finds the index of that same
                    // object.
                    if (_oldData.Matchables[n].Equals(successorContent))
                        return n;
                }
            }

            return oldIndex;
        }

        private static Matchable GetPreviousMatchableWithIdenticalTextAndSameMatch(
            IReadOnlyList<Matchable> matchables, int newIndex, int oldIndexMatch, int hash)
        {
            for (var i = newIndex - 1; i >= 0; i--)
            {
                if (matchables[i].Hash == hash && matchables[i].Match == oldIndexMatch)
                    return matchables[i];
            }
            return null;
        }

        private static Matchable GetPreviousContentMatchable(IReadOnlyList<Matchable> matchables, int index)
        {
            int i;
            for (i = index - 1; i >= 0 && !matchables[i].IsSegment(); --i)
            {
            }

            if (i < 0)
                return null;

            return matchables[i];
        }

        private static Matchable GetNextContentMatchable(IReadOnlyList<Matchable> matchables, int index)
        {
            int i;
            for (i = index + 1; i < matchables.Count && !matchables[i].IsSegment(); ++i)
            {
            }

            if (i >= matchables.Count)
                return null;

            return matchables[i];
        }

        /// <summary>
        /// Old Match is written only in strict mode. Both providers consume the new hash, which
        /// equals the old one at each call here.
        /// </summary>
        private void MatchElement(int oldIndex, int newIndex)
        {
            int newHash = _newData.Matchables[newIndex].Hash;
            _newData.Matchables[newIndex].Match = oldIndex;

            if (StrictDuplicateMatching)
                _oldData.Matchables[oldIndex].Match = newIndex;

            _newData.UseItem(newIndex, newHash);
            _oldData.UseItem(oldIndex, newHash);
        }
    }
}
