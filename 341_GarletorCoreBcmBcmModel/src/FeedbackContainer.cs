using System;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Feedback (a review remark, a quality assessment) on the content it holds.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FeedbackContainer : MarkupDataContainer
    {
        public FeedbackContainer()
        {
        }

        public FeedbackContainer(FeedbackType feedbackType)
        {
            FeedbackType = feedbackType;
        }

        public override string Type => "feedback";

        [JsonProperty("feedbackType")]
        public FeedbackType FeedbackType { get; set; }

        [JsonProperty("author")]
        public string Author { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("timestamp")]
        public DateTime? Timestamp { get; set; }

        [JsonProperty("origin")]
        public string Origin { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("documentCategory")]
        public string DocumentCategory { get; set; }

        [JsonProperty("severity")]
        public string Severity { get; set; }

        /// <summary>
        /// The id of the feedback this one replaces (e.g. a deletion replaced by an insertion).
        /// </summary>
        [JsonProperty("replacementId")]
        public string ReplacementId { get; set; }

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitFeedbackContainer(this);

        public new FeedbackContainer Clone() => (FeedbackContainer)CloneItem();
    }
}
