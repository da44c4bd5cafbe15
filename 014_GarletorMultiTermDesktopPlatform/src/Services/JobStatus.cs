namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Where a job stands. A new job is queued until it starts; NotStarted and Pending name that same state.
    /// </summary>
    public enum JobStatus
    {
        Queued = 0,
        NotStarted = Queued,
        Pending = Queued,
        Running,
        Cancelling,
        Cancelled,
        Completed,
        Failed
    }
}
