/*
 * Treats two segments as equal when a PmHashCalculator, configured by the settings, produces the
 * same hash text for both, compared as strings; a null segment throws ArgumentNullException.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MarkupData
{
    internal static class Comparer
    {
        public static bool Compare(ISegment seg1, ISegment seg2, PerfectMatchSettings settings)
        {
            if (seg1 == null)
                throw new ArgumentNullException("seg1");
            if (seg2 == null)
                throw new ArgumentNullException("seg2");
            return Equals(SegmentHashText(seg1, settings), SegmentHashText(seg2, settings));
        }

        private static string SegmentHashText(IAbstractMarkupData segment, PerfectMatchSettings settings)
        {
            var visitor = new PmHashCalculator(settings);
            segment.AcceptVisitor(visitor);
            return visitor.HashText;
        }
    }
}
