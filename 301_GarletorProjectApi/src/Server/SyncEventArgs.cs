using System;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Tells of a synchronization of projects with their server.
    /// </summary>
    public class SyncEventArgs : EventArgs
    {
        public SyncEventArgs(bool isFullProjectUpdate)
        {
            IsFullProjectUpdate = isFullProjectUpdate;
        }

        /// <summary>
        /// True when the whole project is brought up to date, not only the state of its files.
        /// </summary>
        public bool IsFullProjectUpdate { get; private set; }
    }
}
