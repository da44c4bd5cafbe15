namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Project Termbase Object
    /// </summary>
    public class ProjectTermbase : BaseEvent
    {
        /// <summary>
        /// Identifies the originating project ID of these Termbases
        /// </summary>
        public string OriginatingProjectId { get; set; }
        /// <summary>
        /// Identifies the originating Termbase used in the projects
        /// </summary>
        public string OriginatingTermbaseId { get; set; }
    }
}
