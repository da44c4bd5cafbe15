/*
 * Maps scheduled tasks to status icons with localized captions, through two overloads. The
 * two-argument overload judges one file within a task: a cancelled or failed task, or a failed
 * file, shows failed. An unfinished file shows assigned or started depending on the task status,
 * and anything else shows completed. The one-argument overload maps the task status alone and
 * throws ArgumentException for any status it does not list.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using System;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Model;
using MideLix.ProjectManagement.UI.Model.TaskHistory;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class TaskStatusIconFactory : ITaskStatusIconFactory
    {
        public ITaskStatusIcon GetTaskStatusIcon(IScheduledTask task, ITaskFile taskFile)
        {
            // Cancelled tasks show the failed icon here, not a cancelled icon as in the
            // single-task overload.
            if (task.Status == Garletor.ProjectApi.TaskStatus.Cancelled || task.Status == Garletor.ProjectApi.TaskStatus.Failed)
            {
                return new TaskFailedIcon(StringResources.TaskStatus_Failed);
            }

            // Errors in the file take priority over completion.
            if (taskFile.IsFailed)
            {
                return new TaskFailedIcon(StringResources.TaskStatus_Failed);
            }

            if (!taskFile.IsComplete)
            {
                // Example: an Assigned task with an incomplete file shows assigned. Any other
                // status that reaches this point, Completed included, shows started.
                if (task.Status == Garletor.ProjectApi.TaskStatus.Assigned)
                {
                    return new TaskAssignedIcon(StringResources.TaskStatus_Assigned);
                }

                return new TaskStartedIcon(StringResources.TaskStatus_Started);
            }

            return new TaskCompletedIcon(StringResources.TaskStatus_Completed);
        }

        public ITaskStatusIcon GetTaskStatusIcon(IScheduledTask currentTask)
        {
            switch (currentTask.Status)
            {
                case Garletor.ProjectApi.TaskStatus.Assigned:
                    // Assigned shows the assigned icon only for manual tasks; other assigned tasks
                    // show as started.
                    if (currentTask is IManualTask)
                    {
                        return new TaskAssignedIcon(StringResources.TaskStatus_Assigned);
                    }

                    return new TaskStartedIcon(StringResources.TaskStatus_Started);

                case Garletor.ProjectApi.TaskStatus.Scheduled:
                case Garletor.ProjectApi.TaskStatus.Started:
                    return new TaskStartedIcon(StringResources.TaskStatus_Started);

                case Garletor.ProjectApi.TaskStatus.Cancelled:
                    return new TaskCancelledIcon(StringResources.TaskStatus_Cancelled);

                case Garletor.ProjectApi.TaskStatus.Failed:
                case Garletor.ProjectApi.TaskStatus.FailedRetryable:
                    return new TaskFailedIcon(StringResources.TaskStatus_Failed);

                case Garletor.ProjectApi.TaskStatus.Completed:
                    return new TaskCompletedIcon(StringResources.TaskStatus_Completed);

                case Garletor.ProjectApi.TaskStatus.Skipped:
                    return new TaskSkippedIcon(StringResources.TaskStatus_Skipped);

                // Any status without a case throws an ArgumentException whose message is "Status".
                default:
                    throw new ArgumentException("Status");
            }
        }
    }
}
