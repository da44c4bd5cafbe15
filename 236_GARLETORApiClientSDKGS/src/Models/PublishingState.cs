namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// The current state of the publishing process
    /// </summary>
    public enum PublishingState
    {
        /// <summary>
        /// Publishing has not started yet.
        /// </summary>
        Pending,
        /// <summary>
        /// Publishing is in progress.
        /// </summary>
        InProgress,
        /// <summary>
        /// User is still cancelling publishing
        /// </summary>
        Cancelling,
        /// <summary>
        /// Publishing has been cancelled by user.
        /// </summary>
        Cancelled,
        /// <summary>
        /// Publishing has failed.
        /// </summary>
        Failed,
        /// <summary>
        /// Publishing has completed successfully.
        /// </summary>
        Completed
    }
}
