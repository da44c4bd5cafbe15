using System;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Keeps the projects published on project servers in step with their servers, on a thread
    /// of its own.
    /// </summary>
    public interface ICommuteServerManager
    {
        event EventHandler<SyncEventArgs> SyncStart;

        event EventHandler<SyncOperationEventArgs> SyncOperation;

        event EventHandler<SyncEventArgs> SyncComplete;

        /// <summary>
        /// True while the servers can be reached.
        /// </summary>
        bool HasNetworkConnection { get; }

        bool IsSynchronizingProject(IProject project);

        void StartProjectSynchronization(IProject project);

        void StopProjectSynchronization(IProject project);

        void StartSynchronizationThread();

        void ResumeSynchronizationThread();
    }
}
