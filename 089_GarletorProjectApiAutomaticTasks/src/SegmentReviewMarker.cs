/*
 * Describes a review marker carried as a placeholder tag. SegmentId is not stored;
 * SegmentReviewMarkerUtil recomputes it from Id on every read, so it always follows the current
 * Id.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    /// <summary>
    /// Represent a segment start and end review marker
    /// </summary>
    public class SegmentReviewMarker
    {
        public string Id { get; set; }

        public bool IsStart { get; set; }

        public IPlaceholderTag PlaceholderTag { get; set; }

        public int Level { get; set; }
        public string SegmentId
        {
            get { return SegmentReviewMarkerUtil.GetSegmentIdFromId(Id); }   
        }
    }
}
