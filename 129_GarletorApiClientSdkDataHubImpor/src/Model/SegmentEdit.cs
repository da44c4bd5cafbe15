namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Segment Edit Object
    /// </summary>
    public class SegmentEdit : BaseEvent
    {
        /// <summary>
        /// Event Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Event File version Id
        /// </summary>
        public string FileVersionId { get; set; }
        /// <summary>
        /// Segment Location
        /// </summary>
        public SegmentLocation SegmentLocation { get; set; }
        /// <summary>
        /// Start date for segment edit
        /// </summary>
        public string StartedAt { get; set; }
        /// <summary>
        /// End date for segment edit
        /// </summary>
        public string FinishedAt { get; set; }
        /// <summary>
        /// Seconds spent on segment
        /// </summary>
        public int TimeInSegment { get; set; }
        /// <summary>
        /// Account where user and importer are installed
        /// </summary>
        public string AccountId { get; set; }
    }
}
