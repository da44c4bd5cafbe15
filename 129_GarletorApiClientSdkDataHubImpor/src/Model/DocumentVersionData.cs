using System.Collections.Generic;

namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Document Version Data Object
    /// </summary>
    public class DocumentVersionData : BaseEvent
    {
        /// <summary>
        /// Document ID
        /// </summary>
        public string DocumentId { get; set; }
        /// <summary>
        /// Document Version ID
        /// </summary>
        public string DocumentVersionId { get; set; }
        /// <summary>
        /// Segment Location
        /// </summary>
        public SegmentLocation SegmentLocation { get; set; }
        /// <summary>
        /// Segment Confirmation Status Score
        /// </summary>
        public int SegmentScore { get; set; }
        /// <summary>
        /// Segment Confirmation Status Values
        /// </summary>
        public string SegmentStatus { get; set; }
        /// <summary>
        /// Segment's Last Modified By value
        /// </summary>
        public string LastModifiedBy { get; set; }
        /// <summary>
        /// Segment's Last Modified At value
        /// </summary>
        public string LastModifiedAt { get; set; }
        /// <summary>
        /// Segment's origin value
        /// </summary>
        public string SegmentOrigin { get; set; }
        /// <summary>
        /// Segment's origin count of history entries
        /// </summary>
        public int NumberOfRevisions { get; set; }
        /// <summary>
        /// Total word count
        /// </summary>
        public int WordCount { get; set; }
        /// <summary>
        /// Total non-whitespace character count
        /// </summary>
        public int CharacterCount { get; set; }
        /// <summary>
        /// Number of TQA entries
        /// </summary>
        public int TqaCount { get; set; }
        /// <summary>
        /// Details for each TQA entry
        /// </summary>
        public ICollection<TQADetails> TqaDetails { get; set; }
        /// <summary>
        /// Source File Details
        /// </summary>
        public SourceFile Source { get; set; }
        /// <summary>
        /// Target File Details
        /// </summary>
        public TargetFile Target { get; set; }
        /// <summary>
        /// Source Segment Hash Value
        /// </summary>
        public string SourceHash { get; set; }
        /// <summary>
        /// Target Segment Hash Value
        /// </summary>
        public string TargetHash { get; set; }
    }
}
