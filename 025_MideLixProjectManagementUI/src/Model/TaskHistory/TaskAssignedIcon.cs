/*
 * Marks a task history entry as assigned and carries the status text given at construction.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory
{
    public class TaskAssignedIcon : ITaskStatusIcon
    {
        public TaskAssignedIcon(string status)
        {
            Status = status;
        }

        public string Status { get; }
    }
}
