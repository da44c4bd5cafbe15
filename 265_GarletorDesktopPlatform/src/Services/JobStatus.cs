namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Where a job stands.
    /// </summary>
    public enum JobStatus
    {
        None,
        Scheduled,
        Pending,
        Waiting,
        Running,
        InProgress,
        Progressing,
        Queued,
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
