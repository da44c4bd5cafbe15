namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Where a job stands. A new job is Queued (the first value): the job service runs queued jobs.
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
        Canceled,
        CompletedCancel,
        Aborted,
        Completed,
        Complete,
        Succeeded,
        Success,
        ExecutedSuccessfully,
        Finished,
        Ended,
        Failed,
        Faulted,
        Error
    }
}
