/*
 * Builds invariant-culture marker strings of the form SEGSTART:paragraph:segment and
 * SEGEND:paragraph:segment, giving matching start and end markers for the same segment.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers
{
    public static class SegmentMarker
    {
        public static string GetStartMarker(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            // InvariantCulture keeps the formatted id values the same whatever culture the machine
            // uses.
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}:{1}:{2}",
                "SEGSTART",
                paragraphUnitId,
                segmentId);
        }

        public static string GetEndMarker(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}:{1}:{2}",
                "SEGEND",
                paragraphUnitId,
                segmentId);
        }
    }
}
