using System.Collections.Generic;

namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// Hands the workflow the automatic task templates of a plug-in.
    /// </summary>
    public interface IAutomaticTasksFactory
    {
        /// <summary>
        /// The templates of all automatic tasks the plug-in implements, in no particular order.
        /// </summary>
        IEnumerable<IAutomaticTaskTemplate> GetTasks();
    }
}
