using System;

namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// An automatic task that does its work in one call, on all files of the task at once.
    /// </summary>
    public interface ISimpleTaskImplementation : IAbstractTaskImplementation
    {
        /// <summary>
        /// Raised as the task gets on.
        /// </summary>
        event EventHandler<TaskProgressEventArgs> Progress;

        /// <summary>
        /// Runs the task on the files of the task it was initialized with.
        /// </summary>
        void Execute();
    }
}
