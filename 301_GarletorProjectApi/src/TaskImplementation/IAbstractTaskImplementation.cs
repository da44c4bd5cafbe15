namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// What every automatic task implementation offers the task runner.
    /// </summary>
    public interface IAbstractTaskImplementation
    {
        /// <summary>
        /// Called before the task runs on its files.
        /// </summary>
        void InitializeTask(IExecutingAutomaticTask task);

        /// <summary>
        /// Called after the task ran on all its files.
        /// </summary>
        void TaskComplete();

        void Cancel(bool doRollback);
    }
}
