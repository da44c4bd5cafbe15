using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// An automatic task that ran on files of the project, with its outcome.
    /// </summary>
    public class AutomaticTask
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
        /// The automatic task templates the task ran.
        /// </summary>
        public string[] TaskTemplateIds { get; internal set; }

        /// <summary>
        /// The status of the task.
        /// </summary>
        public TaskStatus Status { get; internal set; }

        /// <summary>
        /// How far the task got.
        /// </summary>
        public int PercentComplete { get; internal set; }

        /// <summary>
        /// The files the task ran on.
        /// </summary>
        public TaskFileInfo[] Files { get; internal set; }

        /// <summary>
        /// The files the task made or changed.
        /// </summary>
        public TaskFileInfo[] OutputFiles { get; internal set; }

        /// <summary>
        /// The messages of the task.
        /// </summary>
        public ExecutionMessage[] Messages { get; internal set; }

        /// <summary>
        /// The reports the task made.
        /// </summary>
        public TaskReport[] Reports { get; internal set; }

        /// <summary>
        /// When the task completed.
        /// </summary>
        public DateTime? CompletedAt { get; internal set; }
    }
}
