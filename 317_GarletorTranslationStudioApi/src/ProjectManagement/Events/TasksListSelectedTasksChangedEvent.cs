using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
    /// <summary>
    /// Event that is triggered when the selected row from the TasksListView is changed.
    /// </summary>
    /// <example>
    /// in the example, the View will subscribe for this event and do a task with the selected scheduled task (for pro projects
    /// the scheduled tasks are practically project files).
    /// You can use this signature to subscribe:
    /// <code>
    /// EventAggregator.GetEvent<TasksListSelectedTasksChangedEvent>().Subscribe(OnTaskSelectionChange);
    /// 
    /// void OnTaskSelectionChange(TasksListSelectedTasksChangedEvent tasksListSelectedTasksChangedEvent)
    /// {
    ///     //do some stuff here
    /// }
    /// </code>
    /// </example>
    public class TasksListSelectedTasksChangedEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="selectedTasks">New current selection.</param>
        public TasksListSelectedTasksChangedEvent(IScheduledTask[] selectedTasks)
        {
            // The array is stored by reference; SelectedTaskCondition later casts every element to
            // IManualTask.
            SelectedTasks = selectedTasks;
        }

        /// <summary>
        /// Gets the scheduled tasks (project files) currently selected in the projects grid.
        /// </summary>
        public IScheduledTask[] SelectedTasks { get; }
    }
}
