using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// An operation the server runs in the background (an import, an export, a reindex or statistics run), as
    /// the server last reported it.
    /// </summary>
    public class ScheduledOperationEntity
    {
        /// <summary>
        /// The server's work item; null until the operation is queued.
        /// </summary>
        public Guid? WorkItemUniqueId { get; set; }

        /// <summary>
        /// The server's status code.
        /// </summary>
        public int Status { get; set; }

        public DateTime? QueuedOn { get; set; }

        public string ErrorMessage { get; set; }
    }
}
