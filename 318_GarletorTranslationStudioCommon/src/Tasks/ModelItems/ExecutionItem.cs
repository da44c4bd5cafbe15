/*
 * Models the entries of an execution list. The abstract base gives each entry a display name. One
 * variant wraps a job request along with its index and a flag for whether it runs before the task.
 * The other wraps an automatic task and the index of one of its task templates, and shows that
 * template's name.
 */
namespace Garletor.TranslationStudio.Common.Tasks.ModelItems
{
    public abstract class ExecutionItem
    {
        public abstract string Name { get; }

        public string FakeDataMember { get; set; }
    }

    public class JobRequestItem : ExecutionItem
    {
        public JobRequestItem(Desktop.Platform.Services.IJobRequest jobRequest, bool beforeTask, int jobRequestIndex)
        {
            JobRequest = jobRequest;
            BeforeTask = beforeTask;
            JobRequestIndex = jobRequestIndex;
        }

        public Desktop.Platform.Services.IJobRequest JobRequest { get; private set; }

        public bool BeforeTask { get; private set; }

        public int JobRequestIndex { get; private set; }

        public override string Name => JobRequest.Name;
    }

    public class TaskItem : ExecutionItem
    {
        private readonly ProjectApi.IAutomaticTask _task;
        private readonly int _subTaskIndex;

        public TaskItem(ProjectApi.IAutomaticTask task, int subTaskIndex)
        {
            _task = task;
            _subTaskIndex = subTaskIndex;
        }

        public ProjectApi.IAutomaticTask Task => _task;

        /// <summary>
        /// The template is looked up by the stored index on every read, so an index out of range
        /// fails only when Name is read, not at construction.
        /// </summary>
        private ProjectApi.ITaskTemplate TaskTemplate => _task.TaskTemplates[_subTaskIndex];

        public override string Name => TaskTemplate.Name;
    }
}
