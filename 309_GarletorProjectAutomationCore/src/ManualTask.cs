using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A task of the project assigned to a person.
    /// </summary>
    public class ManualTask
    {
        /// <summary>
        /// The id of the task.
        /// </summary>
        public Guid Id { get; internal set; }

        /// <summary>
        /// The name of the task.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// The description of the task.
        /// </summary>
        public string Description { get; internal set; }

        /// <summary>
        /// The status of the task.
        /// </summary>
        public TaskStatus Status { get; internal set; }

        /// <summary>
        /// The user the task is assigned to.
        /// </summary>
        public string AssignedTo { get; internal set; }

        /// <summary>
        /// The user who assigned the task.
        /// </summary>
        public string AssignedBy { get; internal set; }

        /// <summary>
        /// When the task was assigned.
        /// </summary>
        public DateTime? AssignedAt { get; internal set; }

        /// <summary>
        /// When the task is due.
        /// </summary>
        public DateTime? DueDate { get; internal set; }

        /// <summary>
        /// The files of the task.
        /// </summary>
        public TaskFileInfo[] Files { get; internal set; }
    }
}
