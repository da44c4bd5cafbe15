using System;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    /// <summary>
    /// Hash comparers using BCM visitors
    /// </summary>
    internal static class Comparer
    {
        /// <summary>
        /// Compare two Segments
        /// </summary>
        /// <param name="seg1">source segment</param>
        /// <param name="seg2">target segment</param>
        /// <param name="settings">settings for hash calculation</param>
        /// <returns>true if both segments have the same hash text</returns>
        public static bool Compare(Segment seg1, Segment seg2, PerfectMatchSettings settings)
        {
            if (seg1 == null)
            {
                throw new ArgumentNullException(nameof(seg1));
            }
            if (seg2 == null)
            {
                throw new ArgumentNullException(nameof(seg2));
            }
            // Segments count as equal only when their hash texts match exactly (ordinal
            // comparison), with both computed under the same settings.
            return string.Equals(SegmentHashText(seg1, settings), SegmentHashText(seg2, settings));
        }

        private static string SegmentHashText(MarkupData segment, PerfectMatchSettings settings)
        {
            // A fresh calculator is used per segment, so hash text from one segment never carries
            // into the other.
            PmHashCalculator visitor = new PmHashCalculator(settings);
            segment.AcceptVisitor(visitor);
            return visitor.HashText;
        }
    }
}
