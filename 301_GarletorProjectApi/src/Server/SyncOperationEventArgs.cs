namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Tells of one step of a synchronization of projects with their server.
    /// </summary>
    public class SyncOperationEventArgs : SyncEventArgs
    {
        public SyncOperationEventArgs(bool isFullProjectUpdate, SyncOperationStatus status, string description)
            : base(isFullProjectUpdate)
        {
            Status = status;
            Description = description;
        }

        public SyncOperationStatus Status { get; private set; }

        /// <summary>
        /// What the step does, or what went wrong.
        /// </summary>
        public string Description { get; private set; }
    }
}
