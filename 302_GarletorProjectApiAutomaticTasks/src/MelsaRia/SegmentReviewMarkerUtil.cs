using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    /// <summary>
    /// The segment review markers of a reviewed document read through its file type: the Word file type gives hidden
    /// text as placeholder tags whose text equivalent is the hidden text, so a segment mark (see
    /// <see cref="SegmentMarkUtil"/>) comes as a placeholder. A marker's id is the update cache's id of the segment it
    /// names ("paragraphUnitId:segmentId").
    /// </summary>
    internal static class SegmentReviewMarkerUtil
    {
        /// <summary>
        /// The marker the placeholder tag holds, or null when it holds no segment mark.
        /// </summary>
        public static SegmentReviewMarker ExtractSegmentMarker(IPlaceholderTag tag)
        {
            string text = tag?.Properties?.TextEquivalent;
            if (SegmentMarkUtil.ExtractSegmentMark(text, out bool isStart, out string paragraphId, out string segmentId) != SegmentMarkErrorType.None)
            {
                return null;
            }
            return new SegmentReviewMarker
            {
                Id = SegmentsUpdateCache.CreateId(paragraphId, segmentId),
                IsStart = isStart,
                PlaceholderTag = tag
            };
        }

        /// <summary>
        /// The segment's id in a marker's id: what follows the paragraph unit's id.
        /// </summary>
        public static string GetSegmentIdFromId(string id)
        {
            if (id == null)
            {
                return null;
            }
            int separator = id.IndexOf(':');
            return separator < 0 ? id : id.Substring(separator + 1);
        }

        /// <summary>
        /// Whether the markers are the start and the end of the same segment.
        /// </summary>
        public static bool AreSegmentReviewMarkersMatch(SegmentReviewMarker startMarker, SegmentReviewMarker endMarker)
        {
            return startMarker != null && endMarker != null && startMarker.IsStart && !endMarker.IsStart && startMarker.Id == endMarker.Id;
        }
    }
}
