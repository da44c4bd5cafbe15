namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// The state of one step of a synchronization.
    /// </summary>
    public enum SyncOperationStatus
    {
        InProgress,
        Completed,
        Error
    }
}
