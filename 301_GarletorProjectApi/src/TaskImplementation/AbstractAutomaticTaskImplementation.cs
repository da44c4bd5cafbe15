namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// Base class for all task implementations
    /// </summary>
    public abstract class AbstractAutomaticTaskImplementation : IAbstractTaskImplementation
    {
        /// <summary>
        /// Initializes the task.
        /// </summary>
        /// <param name="task">The task.</param>
        public void InitializeTask(IExecutingAutomaticTask task)
        {
        }

        /// <summary>
        /// Tasks the complete.
        /// </summary>
        public void TaskComplete()
        {
        }

        /// <summary>
        /// Cancels the specified do rollback.
        /// </summary>
        /// <param name="doRollback">if set to <c>true</c> [do rollback].</param>
        public void Cancel(bool doRollback)
        {
        }
    }
}
