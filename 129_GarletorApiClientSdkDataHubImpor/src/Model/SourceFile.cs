namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Source File Object
    /// </summary>
    public class SourceFile : BaseEvent
    {
        /// <summary>
        /// SourceFile UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Project ID
        /// </summary>
        public string OriginatingProjectId { get; set; }
        /// <summary>
        /// File name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// File path
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Account where the importer is installed
        /// </summary>
        public string AccountId { get; set; }
    }
}
