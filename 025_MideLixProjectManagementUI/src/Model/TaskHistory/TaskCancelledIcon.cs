/*
 * Marks a task history entry as cancelled and carries the status text given at construction.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory
{
    public class TaskCancelledIcon : ITaskStatusIcon
    {
        public TaskCancelledIcon(string status)
        {
            Status = status;
        }

        public string Status { get; }
    }
}
