namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Segment Location Object
    /// </summary>
    public class SegmentLocation : BaseEvent
    {
        /// <summary>
        /// File ID
        /// </summary>
        public string FileId { get; set; }
        /// <summary>
        /// Paragraph ID
        /// </summary>
        public string ParagraphId { get; set; }
        /// <summary>
        /// Segment ID
        /// </summary>
        public string SegmentId { get; set; }
        /// <summary>
        /// Segment Number
        /// </summary>
        public string SegmentNumber { get; set; }
    }
}
