/*
 * Reports whether two segments, each read against its own file skeleton, produce the same
 * perfect-match hash text under the given settings.
 */
using System;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    internal static class ComparerV2
    {
        public static bool Compare(FileSkeleton fileSkeleton1, Segment seg1, FileSkeleton fileSkeleton2, Segment seg2, PerfectMatchSettingsV2 settings)
        {
            if (null == seg1)
            {
                throw new ArgumentNullException("seg1");
            }
            if (null == seg2)
            {
                throw new ArgumentNullException("seg2");
            }

            var segHash1 = SegmentHashText(fileSkeleton1, seg1, settings);
            var segHash2 = SegmentHashText(fileSkeleton2, seg2, settings);
            // object.Equals also counts two null hash texts as equal.
            return object.Equals(segHash1, segHash2);
        }

        private static string SegmentHashText(FileSkeleton fileSkeleton, MarkupData segment, PerfectMatchSettingsV2 settings)
        {
            // A new calculator for each segment keeps one segment's state out of the other's hash.
            var hashCalc = new PmHashCalculatorV2(settings, fileSkeleton);
            segment.AcceptVisitor(hashCalc);
            return hashCalc.HashText;
        }
    }
}
