/*
 * Collects one segment's source groups, original and revised translation and feedback markers.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Bilingual;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    public class SegmentFeedbacks
    {
        public string SegmentId;
        public List<SegmentFeedbackGroup> SourceContent;
        public string OriginalTranslation;
        public List<SegmentFeedbackGroup> RevisedTranslation;
        public List<FeedbackMarker> Feedbacks;

        /// <summary>
        /// Only OriginalTranslation gets a default; every list field starts as null.
        /// </summary>
        public SegmentFeedbacks()
        {
            OriginalTranslation = string.Empty;
        }
    }
}
