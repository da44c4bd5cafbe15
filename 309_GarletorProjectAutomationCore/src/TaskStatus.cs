namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// The available task statuses.
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// Task status not known.
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Task is created by business manager
        /// </summary>
        Created,
        /// <summary>
        /// Task has been assigned for execution
        /// </summary>
        Assigned,
        /// <summary>
        /// Task has been accepted for execution
        /// </summary>
        Started,
        /// <summary>
        /// Task has been rejected for execution
        /// </summary>
        Rejected,
        /// <summary>
        /// Task has failed for execution
        /// </summary>
        Failed,
        /// <summary>
        /// Task is being cancelled
        /// </summary>
        Cancelling,
        /// <summary>
        /// Task has been cancelled
        /// </summary>
        Cancelled,
        /// <summary>
        /// Task has been completed successfully
        /// </summary>
        Completed
    }
}
