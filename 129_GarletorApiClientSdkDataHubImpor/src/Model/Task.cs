namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Task Object
    /// </summary>
    public class Task : BaseEvent
    {
        /// <summary>
        /// Task UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Account where the importer is installed
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// Originating source or target FileVersion UUID
        /// </summary>
        public string OriginatingFileId { get; set; }
        /// <summary>
        /// Project UUID
        /// </summary>
        public string OriginatingProjectId { get; set; }
        /// <summary>
        /// User UUID
        /// </summary>
        public string OriginatingOwnerId { get; set; }
        /// <summary>
        /// Type of task
        /// Direct mapping from Studio task types into SFX, except “Final Deliverable Translation Wordcount” which is omitted
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Start date of the task
        /// Writing Translation – Date the task moved to InProgress state (Non-Autoprocessing task)
        /// Review phase with Reviser role – Date the task moved to InProgress state (Non-Autoprocessing task)
        /// </summary>
        public string StartedAt { get; set; }
        /// <summary>
        /// End date of the task
        /// Writing Translation – Date the task moved to the Completed state
        /// Review phase with Reviser role – Date the task moved to Completed state
        /// </summary>
        public string CompletedAt { get; set; }
        /// <summary>
        /// Due date set on the task
        /// </summary>
        public string DueDate { get; set; }
        /// <summary>
        /// Relevant when the source file is an SDLXLIFF file, identifies the originating FileVersionId (IAdditiveFormatFile container) used as input into the task
        /// </summary>
        public string OriginatingInputFileVersion { get; set; }
        /// <summary>
        /// Relevant when the source file is an SDLXLIFF file, identifies the originating FileVersionId (IAdditiveFormatFile container) written into during the task
        /// </summary>
        public string OriginatingOutputFileVersion { get; set; }
    }
}
