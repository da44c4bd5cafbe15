/*
 * Builds start and end marker strings for one segment by joining a fixed tag, the paragraph unit
 * id and the segment id with colons.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    public static class SegmentMarker
    {
        public static string GetStartMarker(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            // Gives the form SEGSTART:paragraphUnitId:segmentId, formatted with the invariant
            // culture.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1}:{2}",
                "SEGSTART",
                paragraphUnitId,
                segmentId);
        }

        public static string GetEndMarker(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            // Same layout as the start marker, so a pair differs only in its leading tag.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1}:{2}",
                "SEGEND",
                paragraphUnitId,
                segmentId);
        }
    }
}
