using System.Collections.Generic;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks
{
    /// <summary>
    /// This class serves as an example implementation of <see cref="IAutomaticTasksFactory"/>, i.e.
    /// it returns all automatic tasks this plugin implements.
    /// </summary>
    public class AutomaticTasksFactory : IAutomaticTasksFactory
    {
        private readonly IEnumerable<IAutomaticTaskMarker> _taskMarkers;
        private readonly IContainer _container;

        /// <summary>
        /// The markers come from dependency injection; the container is handed to every task info
        /// so heavy tasks are resolved through it.
        /// </summary>
        public AutomaticTasksFactory(IEnumerable<IAutomaticTaskMarker> taskMarkers, IContainer container)
        {
            _taskMarkers = taskMarkers;
            _container = container;
        }

        /// <summary>
        /// This method is called when project type file extension plugin is registered with the system. It 
        /// returns a list of all automatic tasks available in this plugin.
        /// </summary>
        /// <returns>A list containing all tasks available. The items in the list need not be in a particular order.</returns>
        /// <remarks>
        /// This method is called very early when the system is initialized to populate the automatic tasks registry.
        /// Keep in mind it should not rely on external items, e.g. databases, configuration, etc.
        /// </remarks>
        public IEnumerable<IAutomaticTaskTemplate> GetTasks()
        {
            // A new list is built on each call; it holds one template per injected marker, in
            // injection order.
            var tasks = new List<IAutomaticTaskTemplate>();
            foreach (var taskMarker in _taskMarkers)
            {
                var taskInfo = new AutomaticTaskInfoDI(taskMarker.AutomaticTaskMetaData, _container);
                tasks.Add(new AutomaticTaskTemplate(taskInfo));
            }
            return tasks;
        }
    }
}
