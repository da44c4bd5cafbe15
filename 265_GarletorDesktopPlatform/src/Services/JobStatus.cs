namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Where a job stands. A new job is Queued (the first value): the job service runs queued jobs, then Running. A job
    /// ends Completed, Cancelled or Failed. The other names that callers read are the same values under their words:
    /// Scheduled, Pending and Waiting are Queued; InProgress and Progressing are Running; Canceled, CompletedCancel and
    /// Aborted are Cancelled; Complete, Succeeded, Success, ExecutedSuccessfully, Finished and Ended are Completed;
    /// Faulted and Error are Failed.
    /// </summary>
    public enum JobStatus
    {
        Queued,
        Scheduled = Queued,
        Pending = Queued,
        Waiting = Queued,
        None,
        Running,
        InProgress = Running,
        Progressing = Running,
        Cancelling,
        Cancelled,
        Canceled = Cancelled,
        CompletedCancel = Cancelled,
        Aborted = Cancelled,
        Completed,
        Complete = Completed,
        Succeeded = Completed,
        Success = Completed,
        ExecutedSuccessfully = Completed,
        Finished = Completed,
        Ended = Completed,
        Failed,
        Faulted = Failed,
        Error = Failed,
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
