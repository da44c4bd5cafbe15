using System;
using System.Threading.Tasks;

namespace Garletor.Platform.Interfaces.Threading
{
    /// <summary>
    /// Keeps a list of running tasks, so that code can wait for all of them before going on.
    /// </summary>
    public interface ITaskWaiter
    {
        /// <summary>
        /// Adds a task to the wait list; the handler gets the task when it fails.
        /// </summary>
        Task UpdateWaitList(Task taskToWait, Action<Task> errorHandler);

        Task WaitForTasksAsync();
    }
}
