using System;


namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools
{
    /// <summary>
    /// Try to find matching "anchor" segments out of Merged ProjectData and ReferenceData
    /// </summary>
    internal class AnchorPointStrategy : MatchingStrategy
    {
        internal AnchorPointStrategy(IMatchablesProvider oldData, IMatchablesProvider newData)
            : base(oldData, newData) { }

        /// <summary>
        /// Returns the number of anchors fixed. Each later search starts just after the previous
        /// anchor's new index, so anchors come out in ascending new-index order.
        /// </summary>
        internal override int FindMatches()
        {
            // Note: old data is the referenceData, new Data is the ProjectData
            var result = 0;

            // find unique Anchor point
            var anchorPoint = FindUniqueAnchorPoint();

            // try anchoring with very first and last segments
            if (!anchorPoint.IsMatch)
            {
                // The first and last segments are only tried when no unique anchor exists. They
                // need an equal hash, not a unique one.
                anchorPoint = TryFirstSegment();
            }
            if (!anchorPoint.IsMatch)
            {
                anchorPoint = TryLastSegment();
            }

            while (anchorPoint.IsMatch)
            {
                result++;
                // If the fallback anchored the last segment, this search starts past the end and
                // the loop stops after one anchor.
                anchorPoint = FindUniqueAnchorPoint(anchorPoint.NewIndex + 1);
            }

            return result;
        }

        private AnchorPoint TryFirstSegment()
        {
            return TrySegment(0, 0);
        }

        private AnchorPoint TryLastSegment()
        {
            return TrySegment(_oldData.Matchables.Count - 1, _newData.Matchables.Count - 1);
        }

        /// <summary>
        /// Pairs two fixed positions when the new item is still unmatched (Match == -1) and both
        /// hashes are equal. Whether either item is a segment is not checked.
        /// </summary>
        private AnchorPoint TrySegment(int oldIndex, int newIndex)
        {
            var result = new AnchorPoint();

            if (_newData.Matchables[newIndex].Match != -1 ||
                _oldData.Matchables[oldIndex].Hash != _newData.Matchables[newIndex].Hash)
            {
                return result;
            }

            result.IsMatch = true;
            result.OldIndex = oldIndex;
            result.NewIndex = newIndex;

            // Both providers are told the hash is used, which keeps their hash counts in step with
            // the match just made.
            _newData.Matchables[newIndex].Match = oldIndex;
            _newData.UseItem(newIndex, _newData.Matchables[newIndex].Hash);
            _oldData.UseItem(oldIndex, _newData.Matchables[newIndex].Hash);

            return result;
        }

        /// <summary>
        /// Finds the first anchor point starting from startFrom position.
        /// (The anchor point can be a segment with unique matches both in the document and pretranslation memory)
        /// </summary>
        /// <param name="startFrom">start index inside project data</param>
        /// <returns></returns>
        private AnchorPoint FindUniqueAnchorPoint(int startFrom = 0)
        {
            var result = new AnchorPoint();
            for (int i = startFrom; i < _newData.Matchables.Count; i++)
            {
                var matchable = _newData.Matchables[i];
                if (matchable.IsSegment() &&
                    matchable.Match == -1 &&
                    _newData.HashCount(matchable.Hash) == 1 &&
                    _oldData.HashCount(matchable.Hash) == 1)
                {
                    // Both counts are exactly 1, so a negative index here means the providers
                    // disagree about the hash.
                    int index = _oldData.GetFirstIndex(matchable.Hash);

                    if (index < 0)
                    {
                        throw new InvalidOperationException("No newIndex found for segment hash value");
                    }

                    // If the single old occurrence is not a segment, the scan moves on to the next
                    // new item rather than anchoring to it.
                    if (_oldData.Matchables[index].IsSegment())
                    {
                        result.IsMatch = true;
                        result.OldIndex = index;
                        result.NewIndex = i;
                        matchable.Match = result.OldIndex;

                        _oldData.UseItem(index, matchable.Hash);
                        _newData.UseItem(i, matchable.Hash);


                        break;
                    }
                }
            }

            return result;
        }
    }
}
