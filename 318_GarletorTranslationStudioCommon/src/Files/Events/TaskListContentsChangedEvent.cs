/*
 * Event payload carrying the manual tasks after a task list change, stored as the given array.
 */
#region
using Garletor.ProjectApi;
#endregion

namespace Garletor.TranslationStudio.Common.Files.Events
{
    public class TaskListContentsChangedEvent
    {
        public TaskListContentsChangedEvent(IManualTask[] tasks)
        {
            Tasks = tasks;
        }

        public IManualTask[] Tasks { get; }
    }
}
