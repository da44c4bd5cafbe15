using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Possible status of a project
    /// </summary>
    [Flags]
    public enum ProjectStatus
    {
        /// <summary>
        /// Status is pending
        /// </summary>
        Pending = 1,
        /// <summary>
        /// Status is started
        /// </summary>
        Started = 2,
        /// <summary>
        /// Status is completed
        /// </summary>
        Completed = 4,
        /// <summary>
        /// Status is archived
        /// </summary>
        Archived = 8,
        /// <summary>
        /// Status is detached
        /// </summary>
        Detached = 16
    }
}
