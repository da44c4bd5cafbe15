namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Document Fuzzy Data Object
    /// </summary>
    public class FuzzyCountData : BaseEvent
    {
        /// <summary>
        /// Document FuzzyCounts UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Total word count
        /// </summary>
        public int Words { get; set; }
        /// <summary>
        /// Total non-whitespace character count
        /// </summary>
        public int Characters { get; set; }
        /// <summary>
        /// Total segment count
        /// </summary>
        public int Segments { get; set; }
        /// <summary>
        /// Total placeable count - this is only available from Studio 2014
        /// </summary>
        public int Placeables { get; set; }
        /// <summary>
        /// Total tag count
        /// </summary>
        public int Tags { get; set; }
        /// <summary>
        /// Minimum match value in the fuzzy band
        /// </summary>
        public int MinimumMatchValue { get; set; }
        /// <summary>
        /// Maximum match value in the fuzzy band
        /// </summary>
        public int MaximumMatchValue { get; set; }
        /// <summary>
        /// Identifies the originating AnalysisStatistics object
        /// </summary>
        public int OriginatingAnalysisStatisticsId { get; set; }
        /// <summary>
        /// Account where the importer is installed
        /// </summary>
        public string AccountId { get; set; }
    }
}
