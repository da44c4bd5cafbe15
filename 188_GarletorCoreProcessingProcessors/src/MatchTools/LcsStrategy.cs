/*
 * Finds the longest contiguous run of equal hashes shared by the old and new lists, and pairs the
 * new segments inside it with their old counterparts. A segment is paired only when the items just
 * before it agree and the nearest segments, walking back in step, agree too.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    internal class LcsStrategy : MatchingStrategy
    {
        internal LcsStrategy(IMatchablesProvider oldData, IMatchablesProvider newData) : base(oldData, newData)
        {
        }

        internal override int FindMatches()
        {
            // Left is old and right is new; empty input gives Length 0, so nothing is matched.
            LcsResult result = Compare(_oldData.HashKeys(), _newData.HashKeys());
            int matches = 0;

            for (int i = 0; i < result.Length; i++)
            {
                Matchable newMatchable = _newData.Matchables[i + result.RightOffset];
                if (newMatchable.IsSegment())
                {
                   // For i above 0 the preceding pair lies inside the run and always agrees; at i
                   // equal 0 this checks the items just outside it.
                   if( (i + result.RightOffset - 1) >= 0 
                        && i + result.LeftOffset - 1 >= 0 
                        && _newData.Matchables[i + result.RightOffset - 1].Hash == _oldData.Matchables[i + result.LeftOffset - 1].Hash 
                        && PreviousTextSegmentsAreEqual(i + result.LeftOffset - 1, i + result.RightOffset - 1))
                    {
                        newMatchable.Match = i + result.LeftOffset;
                        // Only the old provider consumes the hash here.
                        _oldData.UseItem(i + result.LeftOffset, newMatchable.Hash);
                        matches++;
                    }
                }
            }

            return matches;
        }

        /// <summary>
        /// Each cell of the n by m table holds the length of the common run ending at that pair.
        /// Only a strictly longer run replaces the best, so the earliest run wins ties. Example:
        /// [5,7,9,4] against [7,9,2] gives length 2 with offsets 1 and 0.
        /// </summary>
        private static LcsResult Compare(IReadOnlyList<int> string1, IReadOnlyList<int> string2)
        {
            var result = new LcsResult();
            if (string1 == null || string2 == null || string1.Count == 0 || string2.Count == 0)
                return result;

            var num = new int[string1.Count, string2.Count];
            int maxlen = 0;
            int leftOptimalIdx = 0;
            int rightOptimalIdx = 0;

            for (var leftIndex = 0; leftIndex < string1.Count; leftIndex++)
            {
                CompareInternal(string1, string2, num, ref maxlen, ref leftOptimalIdx, ref rightOptimalIdx, leftIndex);
            }

            result.Length = maxlen;
            result.LeftOffset = leftOptimalIdx;
            result.RightOffset = rightOptimalIdx;

            return result;
        }

        private static void CompareInternal(IReadOnlyList<int> string1, IReadOnlyList<int> string2, int[,] num,
            ref int maxlen, ref int leftBest, ref int rightBest, int leftIndex)
        {
            for (int i = 0; i < string2.Count; i++)
            {
                if (string1[leftIndex] != string2[i])
                    num[leftIndex, i] = 0;
                else
                {
                    if (leftIndex == 0 || i == 0)
                        num[leftIndex, i] = 1;
                    else
                        num[leftIndex, i] = 1 + num[leftIndex - 1, i - 1];

                    if (num[leftIndex, i] > maxlen)
                    {
                        maxlen = num[leftIndex, i];
                        leftBest = leftIndex - maxlen + 1;
                        rightBest = i - maxlen + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Compares hashes at the first offset where both sides are segments; returns false if
        /// either list runs out first.
        /// </summary>
        private bool PreviousTextSegmentsAreEqual(int oldIndex, int newIndex)
        {
            while (oldIndex >= 0 && newIndex >= 0)
            {
                if( _oldData.Matchables[oldIndex].IsSegment() && _newData.Matchables[newIndex].IsSegment())
                    return _oldData.Matchables[oldIndex].Hash == _newData.Matchables[newIndex].Hash;

                oldIndex--;
                newIndex--;
            }
            return false;
        }
    }
}
