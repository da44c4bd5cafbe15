namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Where a job stands. A new job is Queued (the first value): the job service runs queued jobs. A job ends
    /// Completed, Cancelled or Failed; Complete, Succeeded, Success and Canceled are the same values under the names some
    /// callers use.
    /// </summary>
    public enum JobStatus
    {
        Queued,
        None,
        Scheduled,
        Pending,
        Waiting,
        Running,
        InProgress,
        Progressing,
        Cancelling,
        Cancelled,
        Canceled = Cancelled,
        CompletedCancel,
        Aborted,
        Completed,
        Complete = Completed,
        Succeeded = Completed,
        Success = Completed,
        ExecutedSuccessfully,
        Finished,
        Ended,
        Failed,
        Faulted,
        Error,
        /// <summary>
        /// A document whose cache is not made yet: it is opening, before its load is queued.
        /// </summary>
        CacheNotInitialized,
        /// <summary>
        /// A document whose cache is being read before its content loads.
        /// </summary>
        CacheIsBeingLoaded
    }
}
