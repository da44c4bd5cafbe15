using System.Linq;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents an object involved in task execution
    /// </summary>
    public interface IExecutingTaskEntity : IExecutionMessageReporter
    {
        /// <summary>
        /// marks this entity as complete and reports any errors that prevent it from being marked as complete
        /// </summary>
        void Complete();
    }
}
