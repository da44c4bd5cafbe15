namespace Garletor.ProjectAutomation.AutomaticTasks
{
    using System.Linq;
    using ProjectApi;

    /// <summary>
    /// The task an automation task runs in, over the project API's executing task: it takes the task's reports.
    /// </summary>
    internal class ExecutingAutomaticTask
    {
        private readonly IExecutingAutomaticTask _task;

        internal ExecutingAutomaticTask(IExecutingAutomaticTask task)
        {
            _task = task;
        }

        /// <summary>
        /// Adds a report of the task, made by the step of the task with the given template id (its first step when
        /// no step has that id).
        /// </summary>
        public IReport CreateReport(string name, string description, string data, string taskTemplateId)
        {
            ITaskTemplate template = _task.TaskTemplates.FirstOrDefault(t => t.Id == taskTemplateId) ?? _task.TaskTemplates.FirstOrDefault();
            return _task.CreateReport(template, name, description, data);
        }
    }
}
