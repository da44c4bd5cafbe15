using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.Desktop.Platform.Implementation.Threading
{
    internal class TaskWaiter : ITaskWaiter
    {
        private readonly List<Task> _tasksToWait;

        public TaskWaiter()
        {
            _tasksToWait = new List<Task>();
        }

        /// <summary>
        /// The returned continuation runs errorHandler only if the task faults, on the caller's
        /// synchronization context. With no such context, FromCurrentSynchronizationContext throws.
        /// </summary>
        public Task UpdateWaitList(Task taskToWait, Action<Task> errorHandler)
        {
            var errorTask = QueueExceptionHandling(taskToWait, errorHandler);
            _tasksToWait.Add(taskToWait);

            return errorTask;
        }

        public async Task WaitForTasksAsync()
        {
            // clear the tasks which have completed, before calling WhenAll (which would throw
            // an exception if we tried to wait on a task which had already failed)
            _tasksToWait.RemoveAll(t => t.IsCompleted);

            // A fault in any remaining task is rethrown here.
            await Task.WhenAll(_tasksToWait);
        }

        private Task QueueExceptionHandling(Task workerTask, Action<Task> errorHandler)
        {
            return workerTask.ContinueWith(
                                errorHandler,
                                CancellationToken.None,
                                TaskContinuationOptions.OnlyOnFaulted,
                                TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
