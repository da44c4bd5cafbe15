namespace Garletor.ProjectApi
{
    /// <summary>
    /// A task that runs without a user.
    /// </summary>
    public interface IAutomaticTask : IScheduledTask, ITaskBase
    {
        /// <summary>
        /// The outcome of the run: its messages and their counts.
        /// </summary>
        IExecutionResult Result { get; }

        IReport[] Reports { get; }
    }
}
