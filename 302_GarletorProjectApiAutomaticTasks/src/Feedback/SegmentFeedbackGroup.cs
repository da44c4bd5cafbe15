/*
 * Holds one group of feedback sections for a segment, marked as source or target content.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Bilingual;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    public class SegmentFeedbackGroup
    {
        public string id { get; set; }
        public string token { get; set; }

        public bool isSource { get; set; }

        public List<SegmentFeedbackGroupSection> sections { get; set; }

        public SegmentFeedbackGroup()
        {
            // Each instance gets a fresh GUID string as its id. The sections list stays null until
            // a caller assigns one.
            id = Guid.NewGuid().ToString();
            token = String.Empty;
            isSource = false;
            sections = null;
        }
    }
}
