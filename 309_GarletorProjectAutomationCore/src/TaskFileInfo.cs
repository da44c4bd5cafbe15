using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A file given to a task, and whether the task may only read it.
    /// </summary>
    public class TaskFileInfo
    {
        /// <summary>
        /// The id of the project file.
        /// </summary>
        public Guid ProjectFileId { get; set; }

        /// <summary>
        /// Whether the task may only read the file.
        /// </summary>
        public bool ReadOnly { get; set; }
    }
}
