/*
 * A piece of segment text with its own GUID id, a source flag and an optional FeedbackMarker.
 * ToString returns the content, so a section displays as its text.
 */
using System;
using Garletor.FileTypeSupport.Framework.Bilingual;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    public class SegmentFeedbackGroupSection
    {
        public string id { get; set; }
        public string content { get; set; }
        public bool isSource { get; set; }
        public FeedbackMarker feedbackMaker { get; set; }

        public override string ToString()
        {
            return content;
        }

        /// <summary>
        /// Default isSource is false
        /// </summary>
        public SegmentFeedbackGroupSection(String _content, FeedbackMarker _feedbackMaker = null) : this(_content, false, _feedbackMaker) {}

        /// <summary>
        /// A new GUID is generated for every section. The marker may be null when the text carries
        /// no feedback.
        /// </summary>
        public SegmentFeedbackGroupSection(String _content, bool _isSource = false, FeedbackMarker _feedbackMaker = null)
        {
            id = Guid.NewGuid().ToString();
            content = _content;
            isSource = _isSource;
            feedbackMaker = _feedbackMaker;
        }
    }
}
