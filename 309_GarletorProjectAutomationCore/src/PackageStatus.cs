namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Defines the various package statuses.
    /// </summary>
    public enum PackageStatus
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Not started
        /// </summary>
        NotStarted,
        /// <summary>
        /// Scheduled
        /// </summary>
        Scheduled,
        /// <summary>
        /// In progress
        /// </summary>
        InProgress,
        /// <summary>
        /// Failed
        /// </summary>
        Failed,
        /// <summary>
        /// Completed
        /// </summary>
        Completed,
        /// <summary>
        /// Cancelling
        /// </summary>
        Cancelling,
        /// <summary>
        /// Cancelled
        /// </summary>
        Cancelled
    }
}
