/*
 * Pairs a reviewer's remarks (author, comment, time, category, severity) with the markup items it
 * holds in order. A visitor reaches it through VisitFeedbackContainer.
 */
using System;
using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// A reviewer's feedback on the markup it holds.
    /// </summary>
    public class FeedbackContainer : MarkupDataContainer
    {
        public FeedbackType FeedbackType { get; set; }

        public string Author { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Null when no time has been set.
        /// </summary>
        public DateTime? Timestamp { get; set; }

        public string Origin { get; set; }

        public string Category { get; set; }

        public string DocumentCategory { get; set; }

        public string Severity { get; set; }

        public string ReplacementId { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitFeedbackContainer(this);
        }
    }
}
