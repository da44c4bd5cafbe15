using Garletor.ProjectAutomation.Core;

namespace Garletor.ProjectAutomation.FileBased
{
    /// <summary>
    /// Result of running a sequence of automatic tasks; the properties can only be set from inside
    /// this assembly, so callers see them read-only.
    /// </summary>
    public class TaskSequence
    {
        /// <summary>
        /// Gets the subtasks in the task sequence.
        /// </summary>
        public AutomaticTask[] SubTasks { get; internal set; }

        /// <summary>
        /// Gets the status of the task.
        /// </summary>
        /// <value>Possible values are Rejected, UnableToRun, Failed, Completed, RunningBackground, RunningInteractive, Waiting.</value>
        public TaskStatus Status { get; internal set; }

        /// <summary>
        /// Gets a list of files produced by the task.
        /// </summary>
        public TaskFileInfo[] OutputFiles { get; internal set; }
    }
}
