/*
 * Plain data holders for feedback on one segment. The segment keeps its source content and revised
 * translation as lists of groups, its original translation as plain text, and its feedback
 * markers. Each group holds sections, which are text pieces that may point to a feedback marker.
 * Every group and section gets a new GUID id when it is built.
 */
using System;
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.Bilingual;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    public class SeverityStatistics
    {
        public int Penalty = 0;
        public int Count = 0;
    }

    public class SegmentFeedbacks
    {
        public string SegmentId;
        public List<SegmentFeedbackGroup> SourceContent;
        public string OriginalTranslation;
        public List<SegmentFeedbackGroup> RevisedTranslation;
        public List<FeedbackMarker> Feedbacks;

        public SegmentFeedbacks()
        {
            // Only this field gets a default, so the lists stay null until a caller assigns them.
            OriginalTranslation = string.Empty;
        }
    }

    public class SegmentFeedbackGroupSection
    {
        public string id { get; set; }
        public string content { get; set; }
        public bool isSource { get; set; }
        public FeedbackMarker feedbackMaker { get; set; }

        public override string ToString()
        {
            // Lets code that joins or formats sections get back the raw text.
            return content;
        }

        /// <summary>
        /// Sets isSource to false, so a section built with only a marker counts as translation
        /// text.
        /// </summary>
        public SegmentFeedbackGroupSection(string _content, FeedbackMarker _feedbackMaker = null) : this(_content, false, _feedbackMaker)
        {
        }
        public SegmentFeedbackGroupSection(string _content, bool _isSource = false, FeedbackMarker _feedbackMaker = null)
        {
            id = Guid.NewGuid().ToString();
            content = _content;
            isSource = _isSource;
            feedbackMaker = _feedbackMaker;
        }
    }

    public class SegmentFeedbackGroup
    {
        public string id { get; set; }
        public string token { get; set; }
        public bool isSource { get; set; }
        public List<SegmentFeedbackGroupSection> sections { get; set; }

        public SegmentFeedbackGroup()
        {
            id = Guid.NewGuid().ToString();
            token = string.Empty;
            isSource = false;
            // Left null rather than empty, so callers must assign a list before adding sections.
            sections = null;
        }
    }
}
