namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Project Object 
    /// </summary>
    public class Project : BaseEvent
    {
        /// <summary>
        /// Project UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Account where the importer is installed
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Current state
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Created date
        /// </summary>
        public string CreatedAt { get; set; }
        /// <summary>
        /// Completed date
        /// </summary>
        public string CompletedAt { get; set; }
        /// <summary>
        /// Due date
        /// </summary>
        public string DueDate { get; set; }
        /// <summary>
        /// Person who created the project
        /// </summary>
        public string OriginatingCreatedBy { get; set; }
        /// <summary>
        /// Person who completed the project
        /// </summary>
        public string OriginatingCompletedBy { get; set; }
    }
}
