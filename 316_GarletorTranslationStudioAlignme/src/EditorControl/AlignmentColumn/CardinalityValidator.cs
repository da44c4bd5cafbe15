/*
 * Checks the left and right item counts of alignments. The static IsSingleAlignment judges a
 * selection's counts, and IsValid judges an existing AlignmentData.
 */
using System.Linq;

using Garletor.Core.Globalization;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.AlignmentColumn
{
    internal class CardinalityValidator: ICardinalityValidator
    {
        private class CardinalityInfo
        {
            private readonly int LeftCount;
            private readonly int RightCount;

            /// <summary>
            /// Upper bound on the larger side for IsOneToN; IsUpToTree in the outer class uses its
            /// own limit of 3.
            /// </summary>
            private const int MaxCount = 5; 
            public CardinalityInfo(int leftCount, int rightCount)
            {
                LeftCount = leftCount;
                RightCount = rightCount;
            }

            /// <summary>
            /// One side must be exactly 1 and the other between 1 and 5. For example, 1:5 passes,
            /// and 1:6 and 0:1 fail.
            /// </summary>
            public bool IsOneToN()
            {
                return (LeftCount == 1 && RightCount >= 1 && RightCount <= MaxCount) ||
                       (RightCount == 1 && LeftCount >= 1 && LeftCount <= MaxCount);
            }

            public bool IsTwoToTwo()
            {
                return LeftCount == 2 && RightCount == 2;
            }
        }

        /// <summary>
        /// Accepts 1:N or N:1 with N up to 5, or exactly 2:2. For example, 1:4 passes here but
        /// fails IsValid, whose limit is 3.
        /// </summary>
        public static bool IsSingleAlignment(int leftCount, int rightCount)
        {
            CardinalityInfo info = new CardinalityInfo(leftCount, rightCount);
            return info.IsOneToN() || info.IsTwoToTwo();
        }

        /// <summary>
        /// Passes when any one shape matches. The checks overlap: 1:0 satisfies both IsOneToZero
        /// and IsUpToTree.
        /// </summary>
        public bool IsValid(AlignmentData alignment)
        {
            return IsZeroToOne(alignment) || IsOneToZero(alignment) || IsTwoToTwo(alignment) || IsUpToTree(alignment);
        }

        private bool IsZeroToOne(AlignmentData alignment)
        {
            return alignment.LeftIds.Count == 0 && alignment.RightIds.Count == 1;
        }

        private bool IsOneToZero(AlignmentData alignment)
        {
            return alignment.LeftIds.Count == 1 && alignment.RightIds.Count == 0;
        }

        private bool IsTwoToTwo(AlignmentData alignment)
        {
            return alignment.LeftIds.Count == 2 && alignment.RightIds.Count == 2;
        }

        /// <summary>
        /// Either side is exactly 1 while the other count is at most 3. For example, 1:3 and 3:1
        /// pass, and 2:3 fails.
        /// </summary>
        private bool IsUpToTree(AlignmentData alignment)
        {
            return (alignment.LeftIds.Count == 1 && alignment.RightIds.Count  <= 3) ||
                   (alignment.LeftIds.Count <= 3 && alignment.RightIds.Count == 1);
        }
    }
}
