using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Result of running a sequence of automatic tasks; the properties can only be set by the automation, so callers see them read-only.
    /// </summary>
    public class TaskSequence
    {
        /// <summary>
        /// The subtasks in the task sequence.
        /// </summary>
        public AutomaticTask[] SubTasks { get; internal set; }

        /// <summary>
        /// The status of the sequence: that of its last subtask.
        /// </summary>
        public TaskStatus Status { get; internal set; }

        /// <summary>
        /// The files produced by the tasks.
        /// </summary>
        public TaskFileInfo[] OutputFiles { get; internal set; }
    }
}
