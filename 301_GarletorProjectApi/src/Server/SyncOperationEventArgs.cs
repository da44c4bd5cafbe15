using System;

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

        /// <summary>
        /// A step that failed, with what went wrong.
        /// </summary>
        public SyncOperationEventArgs(bool isFullProjectUpdate, SyncOperationStatus status, string description, Exception exception)
            : this(isFullProjectUpdate, status, description)
        {
            Exception = exception;
        }

        public SyncOperationStatus Status { get; private set; }

        /// <summary>
        /// What the step does, or what went wrong.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// What went wrong in a failed step; null otherwise.
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
