using System;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    /// <summary>
    /// This searches for Segment blocks which are unique in the old and the new data and
    /// uses them as anchor points. This layer returns the number of segments which
    /// hashvalue are contained in the old content exactly one time.
    /// this information can be used to start matching with segments which are unique and unambigious.
    /// After that, the data between these anchor points can be tested for similarity.
    /// </summary>
    class AnchorPointStrategy : MatchingStrategy
    {
        internal AnchorPointStrategy(IMatchablesProvider oldData, IMatchablesProvider newData) :
            base(oldData, newData)
        { }

        /// <summary>
        /// Returns the number of anchors found. The first and last positions are tried only when no
        /// unique anchor exists. The search then continues after the new index of each anchor
        /// found.
        /// </summary>
        internal override int FindMatches()
        {
            // we go by blocks of texts, so number of blocks matched is the result of this function
            var matches = 0;

            // find first anchor
            var point = FindUniqueAnchorPoint(0);

            // if no point found, try first
            if (!point.IsMatch)
                point = TryFirstSegment();

            // if no point found, try last
            if (!point.IsMatch)
                point = TryLastSegment();

            // search while we find something
            while (point.IsMatch)
            {
                // found one, so count it
                matches++;

                // find next anchor
                point = FindUniqueAnchorPoint(point.NewIndex + 1);
            }

            return matches;
        }

        private AnchorPoint TryFirstSegment()
        {
            return TrySegment(0, 0);
        }

        private AnchorPoint TryLastSegment()
        {
            // Throws if either list is empty. The caller only reaches this when both lists are
            // non-empty.
            return TrySegment(_oldData.Matchables.Count - 1, _newData.Matchables.Count - 1);
        }

        /// <summary>
        /// Pairs two positions only when the new item is unmatched and the hashes are equal. Unlike
        /// the unique search, this does not require uniqueness or that the items are segments.
        /// </summary>
        private AnchorPoint TrySegment(int oldIndex, int newIndex)
        {
            var point = new AnchorPoint();
            if (_newData.Matchables[newIndex].Match != -1 || _oldData.Matchables[oldIndex].Hash != _newData.Matchables[newIndex].Hash)
            {
                return point;
            }

            point.IsMatch = true;

            point.OldIndex = oldIndex;
            point.NewIndex = newIndex;

            // The new item records the old index it matched. A value of -1 means unmatched.
            _newData.Matchables[newIndex].Match = oldIndex;

            _newData.UseItem(newIndex, _newData.Matchables[newIndex].Hash);
            _oldData.UseItem(oldIndex, _newData.Matchables[newIndex].Hash);
            return point;
        }

        /// <summary>
        /// Find the next segment we can use as an anchor.
        /// </summary>
        /// <param name="startFrom">First match we are allowed to start from</param>
        /// <returns>Matchable which contains the usable anchor point</returns>
        private AnchorPoint FindUniqueAnchorPoint(int startFrom)
        {
            // we are going to find an anchor point
            var point = new AnchorPoint();

            // loop the new content: edited content has all the anchor points we need
            for (var newIndex = startFrom; newIndex < _newData.Matchables.Count; newIndex++)
            {
                var newItem = _newData.Matchables[newIndex];
                // any chance that we are using only segments for anchor points?!
                if (!newItem.IsSegment())
                    continue;

                // matchable should not be already matched or used in some way
                if (newItem.Match != -1)
                    continue;

                // matchable hash should only occur once in both tables (new and old) for unambiguous match
                if (_newData.HashCount(newItem.Hash) != 1 || _oldData.HashCount(newItem.Hash) != 1)
                    continue;

                // A hash count of 1 on the old side implies the index exists, so a negative index
                // means the hash tables are inconsistent.
                var oldIndex = _oldData.GetFirstIndex(newItem.Hash);
                if (oldIndex < 0)
                    throw new InvalidOperationException("No newIndex found for segment hash value");

                // this should always be the case, but since using paired indexes we must check
                // the segment we found is really a segment...
                if (!_oldData.Matchables[oldIndex].IsSegment())
                    continue;// this should idealy never happen but we need to check it.

                point.IsMatch = true;
                point.OldIndex = oldIndex;
                point.NewIndex = newIndex;

                // it is a match, so we can mark it as such
                newItem.Match = point.OldIndex;

                // mark the segment as used to ensure no re-use
                _oldData.UseItem(oldIndex, newItem.Hash);
                _newData.UseItem(newIndex, newItem.Hash);

                // stop after first anchor point
                break;
            }

            return point;
        }
    }
}
