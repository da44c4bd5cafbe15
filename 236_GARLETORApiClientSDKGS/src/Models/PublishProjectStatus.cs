namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Possible status of a project publishing
    /// </summary>
    public enum PublishProjectStatus
    {
        /// <summary>
        /// Uploading
        /// </summary>
        Uploading = 0,
        /// <summary>
        /// Scheduled
        /// </summary>
        Scheduled,
        /// <summary>
        /// Publishing
        /// </summary>
        Publishing,
        /// <summary>
        /// Completed
        /// </summary>
        Completed,
        /// <summary>
        /// Cancelled
        /// </summary>
        Cancelled,
        /// <summary>
        /// Throw error while publishing/uploading
        /// </summary>
        Error,
        /// <summary>
        /// Is in the process of Cancelling
        /// </summary>
        Cancelling
    }
}
