/*
 * Matches leftover new matchables against old segments that were split: where one old segment's
 * text equals the joined texts of several consecutive new matchables, all of those new items are
 * pointed at that old segment. TryForward grows a run rightwards from an unmatched item that
 * follows a matched one, and TryBackward grows it leftwards from one that precedes a matched one.
 * FindMatches runs forward first, so forward matches decide which backward candidates remain. A
 * run starts only where two neighbouring unmatched items share a PuIndex and never absorbs an
 * already matched item.
 */
using System;
using Garletor.Core.Processing.Processors.PerfectMatch.MarkupData;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    internal class MergingStrategy: MergingStrategyBase
    {
        internal MergingStrategy(IMatchablesProvider oldData, IMatchablesProvider newData, int mergingDepth)
            : base(oldData, newData, mergingDepth) { }

		internal override int FindMatches()
		{
			return TryForward() + TryBackward();
		}

		internal int TryBackward()
		{
			int mergedNum = 0;
            // Searching from 1 keeps index i-1 valid in the candidate test; each later search
            // resumes at start+1, past items just matched.
            int start = NextBackwardMergingCandidate(1);
            if (-1 == start)
                return 0;
		    do
			{
                Matchable m = _newData.Matchables[start];
                // The only merge target is the old segment just before the one matched by the
                // following new item; non-segment old items are skipped leftwards.
                int pos = _newData.Matchables[start + 1].Match - 1;
				while (pos > -1 && !_oldData.Matchables[pos].IsSegment())
					pos--;
                
                if (pos >= 0)
                {
                    string str = _oldData.Matchables[pos].Text;
                    // The old text must be strictly longer than the candidate's text and end with
                    // it. Example: old "Hello world." with new items "Hello " and "world.", where
                    // "world." is the candidate; prepending "Hello " gives equality.
                    if (str.Length > _newData.Matchables[start].Text.Length && str.EndsWith(m.Text))
                    {
                        int mergeSize = 0;
                        int mergeSegments = 0;

                        TryBackwardInternal(start, pos, str, ref mergeSize, ref mergeSegments);

                        // A failed run leaves mergeSize non-zero, so it is reset here; mergedNum
                        // counts only the items of successful runs.
                        if (!_newData.Matchables[start].IsMatched())
                            mergeSize = 0;
                        mergedNum += mergeSize;
                    }
                }

                start = NextBackwardMergingCandidate(start + 1);
			} while (start != -1);

            return mergedNum;
		}

        /// <summary>
        /// Prepends one new item per step. It stops on equality, when the text is no longer a
        /// suffix of the old text, after MergingDepth+1 segment items, at index 0, or before a
        /// matched item. On equality, each item in the run gets Match set to the old index and is
        /// passed to UseItem with its hash, and so is the old item.
        /// </summary>
        private void TryBackwardInternal(int newUnmatchedIndex, int oldEquivalentIndex, string oldText, 
                                         ref int mergeSize, ref int mergeSegments)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            do
            {
                sb.Insert(0, _newData.Matchables[newUnmatchedIndex - mergeSize].Text);
                if (_newData.Matchables[newUnmatchedIndex - mergeSize].IsSegment())
                    mergeSegments++;
                mergeSize++;

                if (oldText == sb.ToString())
                {
                    for (int i = 0; i < mergeSize; i++)
                    {
                        _newData.Matchables[newUnmatchedIndex - i].Match = oldEquivalentIndex;
                        _newData.UseItem(newUnmatchedIndex - i, _newData.Matchables[newUnmatchedIndex - i].Hash);
                    }
                    _oldData.UseItem(oldEquivalentIndex, _oldData.Matchables[oldEquivalentIndex].Hash);
                    break;
                }
            } while (oldText.EndsWith(sb.ToString()) && mergeSegments < MergingDepth + 1 && newUnmatchedIndex - mergeSize >= 0 &&
                     !_newData.Matchables[newUnmatchedIndex - mergeSize].IsMatched());
        }

		internal int TryForward()
		{
			int mergedNum = 0;
            int start = NextForwardMergingCandidate(1);
            if (-1 == start)
                return 0;
		    do
			{
                Matchable m = _newData.Matchables[start];
                // Mirror of TryBackward: the merge target is the first old segment after the one
                // matched by the preceding new item.
                int pos = _newData.Matchables[start - 1].Match + 1;
				while (pos < _oldData.Matchables.Count && !_oldData.Matchables[pos].IsSegment())
					pos++;
                
                if (pos < _oldData.Matchables.Count)
                {
                    string str = _oldData.Matchables[pos].Text;
                    if (str.Length > _newData.Matchables[start].Text.Length && str.StartsWith(m.Text))
                    {
                        int mergeSize = 0;
                        int mergeSegments = 0;

                        TryForwardInternal(start, pos, str, ref mergeSize, ref mergeSegments);

                        if (!_newData.Matchables[start].IsMatched())
                            mergeSize = 0;
                        mergedNum += mergeSize;
                    }
                }

                start = NextForwardMergingCandidate(start + 1);
			} while (start != -1);

            return mergedNum;
		}

        /// <summary>
        /// Works like TryBackwardInternal but appends to the right and checks a prefix; with
        /// MergingDepth 1, at most two segment items can be combined.
        /// </summary>
        private void TryForwardInternal(int newUnmatchedIndex, int oldEquivalentIndex, string oldText, 
                                        ref int mergeSize, ref int mergeSegments)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            do
            {
                sb.Append(_newData.Matchables[newUnmatchedIndex + mergeSize].Text);
                if (_newData.Matchables[newUnmatchedIndex + mergeSize].IsSegment())
                    mergeSegments++;
                mergeSize++;

                if (oldText == sb.ToString())
                {
                    for (int i = 0; i < mergeSize; i++)
                    {
                        _newData.Matchables[newUnmatchedIndex + i].Match = oldEquivalentIndex;
                        _newData.UseItem(newUnmatchedIndex + i, _newData.Matchables[newUnmatchedIndex + i].Hash);
                    }
                    _oldData.UseItem(oldEquivalentIndex, _oldData.Matchables[oldEquivalentIndex].Hash);
                    break;
                }
            } while (oldText.StartsWith(sb.ToString()) && mergeSegments < MergingDepth + 1 &&
                     newUnmatchedIndex + mergeSize < _newData.Matchables.Count &&
                     !_newData.Matchables[newUnmatchedIndex + mergeSize].IsMatched());
        }

        /// <summary>
        /// Returns the first index i from start with i-1 matched, i and i+1 unmatched and sharing a
        /// PuIndex, or -1 if there is none. i stops at count-2 so that i+1 exists.
        /// </summary>
        private int NextForwardMergingCandidate(int start)
        {
            int position = -1;
            if (start <= 0)
                return position;
            int count = _newData.Matchables.Count;
            for (int i = start; i < count - 1; i++)
                if (_newData.Matchables[i - 1].IsMatched() && !_newData.Matchables[i].IsMatched() &&
                    !_newData.Matchables[i + 1].IsMatched() && _newData.Matchables[i + 1].PuIndex == 
                     _newData.Matchables[i].PuIndex)
                {
                    position = i;
                    break;
                }
            return position;
        }

        /// <summary>
        /// Backward counterpart: i+1 is matched, while i and i-1 are unmatched and share a PuIndex.
        /// </summary>
        private int NextBackwardMergingCandidate(int start)
        {
            int position = -1;
            if (start <= 0)
                return position;
            int count = _newData.Matchables.Count;
            for (int i = start; i < count - 1; i++)
                if (_newData.Matchables[i + 1].IsMatched() && !_newData.Matchables[i].IsMatched() &&
                    !_newData.Matchables[i - 1].IsMatched() && _newData.Matchables[i - 1].PuIndex ==
                    _newData.Matchables[i].PuIndex)
                {
                    position = i;
                    break;
                }
            return position;
        }
    }
}
