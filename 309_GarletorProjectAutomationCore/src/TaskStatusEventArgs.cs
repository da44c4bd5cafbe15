using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Tells how a running task is getting on.
    /// </summary>
    public class TaskStatusEventArgs : EventArgs
    {
        public TaskStatusEventArgs(TaskStatus status, int percentComplete)
        {
            Status = status;
            PercentComplete = percentComplete;
        }
        
        /// <summary>
        /// The status of the task.
        /// </summary>
        public TaskStatus Status { get; internal set; }

        /// <summary>
        /// How far the task has got.
        /// </summary>
        public int PercentComplete { get; internal set; }
    }
}
