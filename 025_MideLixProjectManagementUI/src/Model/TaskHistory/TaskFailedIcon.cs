/*
 * Marks a task history entry as failed and carries the status text given at construction.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory
{
    public class TaskFailedIcon : ITaskStatusIcon
    {
        public TaskFailedIcon(string status)
        {
            Status = status;
        }

        public string Status { get; }
    }
}
