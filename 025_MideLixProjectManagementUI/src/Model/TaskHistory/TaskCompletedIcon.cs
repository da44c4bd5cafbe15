/*
 * Marks a task history entry as completed and carries the status text given at construction.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory
{
    public class TaskCompletedIcon : ITaskStatusIcon
    {
        public TaskCompletedIcon(string status)
        {
            Status = status;
        }

        public string Status { get; }
    }
}
