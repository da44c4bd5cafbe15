using System;
using Garletor.Tools.Common;

namespace Garletor.Tools.Chainer.DataCollection
{
    /// <summary>
    /// Tells the work flow that a step has finished: which way to go on, and the step's result.
    /// </summary>
    public class FinishedEventArgs : EventArgs
    {
        /// <summary>
        /// The step succeeded; go forward.
        /// </summary>
        public FinishedEventArgs()
            : this(WorkflowDirection.Forward)
        {
        }

        /// <summary>
        /// The step succeeded; go the given way.
        /// </summary>
        public FinishedEventArgs(WorkflowDirection direction)
        {
            this.Direction = direction;
            this.Result = new TaskResult();
        }

        /// <summary>
        /// The step ended with the given result (e.g. an error).
        /// </summary>
        public FinishedEventArgs(TaskResult result)
        {
            this.Direction = WorkflowDirection.Forward;
            this.Result = result;
        }

        public WorkflowDirection Direction { get; }

        public TaskResult Result { get; }
    }
}
