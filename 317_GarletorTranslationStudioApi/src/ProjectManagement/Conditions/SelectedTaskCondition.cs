/*
 * Condition whose value follows the task selection in the tasks list: each selection event is cast
 * to manual tasks, stored, and the value recomputed. The value is true only for a non-empty
 * selection that AreTasksSupported accepts, and the default accepts any selection.
 */
using System;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedTaskCondition : AbstractCondition
    {
        private readonly IProjectManagementService _projectManagementService;
        private IManualTask[] _selectedTasks;

        public SelectedTaskCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
        {
            _projectManagementService = projectManagementService;

            eventAggregator.GetEvent<TasksListSelectedTasksChangedEvent>().Subscribe(OnFileListSelectedFilesChanged);
        }

        private void OnFileListSelectedFilesChanged(TasksListSelectedTasksChangedEvent tasksChangedEvent)
        {
            // Each scheduled task is cast to IManualTask; an element of another type makes
            // ConvertAll throw InvalidCastException.
            _selectedTasks = Array.ConvertAll(tasksChangedEvent.SelectedTasks, t => (IManualTask)t);
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return _selectedTasks != null && _selectedTasks.Length > 0 && AreTasksSupported(_selectedTasks);
        }

        /// <summary>
        /// Gets the current project.
        /// </summary>
        public IProject Project => _projectManagementService.CurrentProject;

        /// <summary>
        /// Gets the selected tasks.
        /// </summary>
        public IManualTask[] Tasks => _selectedTasks ?? Array.Empty<IManualTask>();

        /// <summary>
        /// Override to narrow the condition; it is only called with a non-null, non-empty array.
        /// </summary>
        protected virtual bool AreTasksSupported(IManualTask[] tasks)
        {
            return true;
        }
    }
}
