namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Publication status
    /// </summary>
    public enum PublicationStatus
    {
        /// <summary>
        /// Not published
        /// </summary>
        NotPublished,
        /// <summary>
        /// Scheduling
        /// </summary>
        Scheduling,
        /// <summary>
        /// Scheduled
        /// </summary>
        Scheduled,
        /// <summary>
        /// Publishing
        /// </summary>
        Publishing,
        /// <summary>
        /// Published
        /// </summary>
        Published,
        /// <summary>
        /// Failed
        /// </summary>
        Failed,
        /// <summary>
        /// Cancelling
        /// </summary>
        Cancelling,
        /// <summary>
        /// Cancelled
        /// </summary>
        Cancelled,
        /// <summary>
        /// Archived
        /// </summary>
        Archived
    }
}
