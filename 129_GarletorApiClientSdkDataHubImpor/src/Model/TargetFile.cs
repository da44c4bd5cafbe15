namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Target File Object
    /// </summary>
    public class TargetFile : BaseEvent
    {
        /// <summary>
        /// SourceFile UUID
        /// </summary>
        public string OriginatingSourceFileId { get; set; }
        /// <summary>
        /// TargetFile UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Analyze ID
        /// </summary>
        public int OriginatingAnalysisStatisticsId { get; set; }
        /// <summary>
        /// Source language
        /// </summary>
        public string SourceLanguage { get; set; }
        /// <summary>
        /// Target language
        /// </summary>
        public string TargetLanguage { get; set; }
        /// <summary>
        /// Project ID
        /// </summary>
        public string OriginatingProjectId { get; set; }
        /// <summary>
        /// Account where the importer is installed
        /// </summary>
        public string AccountId { get; set; }
    }
}
