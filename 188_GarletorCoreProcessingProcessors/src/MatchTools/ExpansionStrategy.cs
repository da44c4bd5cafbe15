/*
 * Grows existing matches into neighbouring unmatched items whose hashes agree pair by pair. A
 * forward pass extends to the right from each matched new item whose next new and next old
 * neighbours are both unmatched; a backward pass then does the same to the left. A run stops at a
 * hash mismatch, a matched new item, the end of either list, or an old item already taken in
 * strict mode. It also stops at an old segment unless ExpandAcrossOldSegmentContent is set.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    internal class ExpansionStrategy : MatchingStrategy
    {
        public bool ExpandAcrossOldSegmentContent { get; set; } = false;
        public bool StrictDuplicateMatching { get; }

        internal ExpansionStrategy(IMatchablesProvider oldData, IMatchablesProvider newData, bool expandAcrossOldSegmentContent, bool strictDuplicateMatching) : base(oldData, newData)
        {
            ExpandAcrossOldSegmentContent = expandAcrossOldSegmentContent;
            StrictDuplicateMatching = strictDuplicateMatching;
        }

        internal override int FindMatches()
        {
            int matches = 0;

            for (int newMatchablesIdx = 0; newMatchablesIdx < _newData.Matchables.Count; newMatchablesIdx++)
            {
                if (_newData.Matchables[newMatchablesIdx].IsMatched())
                {
                    int referenceMatchableIdxOfMatchedSegment = _newData.Matchables[newMatchablesIdx].Match;
                    if (newMatchablesIdx + 1 < _newData.Matchables.Count
                        && referenceMatchableIdxOfMatchedSegment + 1 < _oldData.Matchables.Count 
                        && !_newData.Matchables[newMatchablesIdx + 1].IsMatched() 
                        && !_oldData.Matchables[referenceMatchableIdxOfMatchedSegment + 1].IsMatched())
                    {
                        int expand = ExpandForward(referenceMatchableIdxOfMatchedSegment, newMatchablesIdx);
                        matches += expand;
                        // Skips the items just matched; the loop increment lands on the item that
                        // ended the run.
                        newMatchablesIdx += expand;
                    }
                }
            }

            // Sees the forward matches, and starts at 1 because it reads index n4 - 1.
            for (int n4 = 1; n4 < _newData.Matchables.Count; n4++)
            {
                if (_newData.Matchables[n4].IsMatched())
                {
                    int referenceMatchableIdxOfMatchedSegment = _newData.Matchables[n4].Match;
                    if (referenceMatchableIdxOfMatchedSegment > 0
                        && !_newData.Matchables[n4 - 1].IsMatched()
                        && !_oldData.Matchables[referenceMatchableIdxOfMatchedSegment - 1].IsMatched())
                    {
                        var expand = ExpandBackward(referenceMatchableIdxOfMatchedSegment, n4);
                        matches += expand;
                    }
                }
            }

            return matches;
        }

        private int ExpandBackward(int oldIndex, int newIndex)
        {
            int i;
            for (i = 1; newIndex - i >= 0 
                         && oldIndex - i >= 0
                         && _newData.Matchables[newIndex - i].Match == -1
                         && (!StrictDuplicateMatching || !_oldData.Matchables[oldIndex - i].IsMatched())
                         && _newData.Matchables[newIndex - i].Hash == _oldData.Matchables[oldIndex - i].Hash
                         && (ExpandAcrossOldSegmentContent || !ExpandAcrossOldSegmentContent && !_oldData.Matchables[oldIndex - i].IsSegment()); i++)
            {
                MakeMatch(oldIndex - i, newIndex - i);
            }

            return i - 1;
        }

        /// <summary>
        /// Returns the number of pairs added. Example: anchor new 5 on old 8; new 6 and 7 equal old
        /// 9 and 10, but new 8 differs from old 11, so i stops at 3 and 2 is returned.
        /// </summary>
        private int ExpandForward(int oldIndex, int newIndex)
        {
            int i;
            // The last test reduces to: the flag is set or the old item is not a segment.
            for (i = 1; i + newIndex < _newData.Matchables.Count
                        && i + oldIndex < _oldData.Matchables.Count
                        && _newData.Matchables[i + newIndex].Match == -1
                        && (!StrictDuplicateMatching || !_oldData.Matchables[i + oldIndex].IsMatched())
                        && _newData.Matchables[i + newIndex].Hash == _oldData.Matchables[i + oldIndex].Hash
                        && (ExpandAcrossOldSegmentContent || !ExpandAcrossOldSegmentContent && !_oldData.Matchables[oldIndex + i].IsSegment()) ; i++)
            {
                MakeMatch(i + oldIndex, i + newIndex);
            }

            return i - 1;
        }

        /// <summary>
        /// Old Match is written only in strict mode; the new hash equals the old one here.
        /// </summary>
        private void MakeMatch(int oldIndex, int newIndex)
        {
            int hash = _newData.Matchables[newIndex].Hash;
            _newData.Matchables[newIndex].Match = oldIndex;

            if (StrictDuplicateMatching)
                _oldData.Matchables[oldIndex].Match = newIndex;

            _oldData.UseItem(oldIndex, hash);
            _newData.UseItem(newIndex, hash);
        }
    }
}
