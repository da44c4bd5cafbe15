/*
 * Mirrors one sub-task of an automatic task into a batch-processing work item. The constructor
 * subscribes to the task's StatusChanged event and copies its state at once. Each later status
 * change recopies name, progress, job status, message text and finished flag through Sync. Dispose
 * unsubscribes and clears the task reference.
 */
using System;
using System.Diagnostics;

using Garletor.Platform.UI.Wizard.Framework;

using Garletor.ProjectApi;

using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    public class TaskWorkItem : WorkItem, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Index into the task's TaskTemplates list. It is read on every Sync, so it must stay
        /// valid for that list.
        /// </summary>
        private readonly int _subTaskIndex;

        private IAutomaticTask _task;

        #endregion

        public TaskWorkItem(IAutomaticTask task, int subTaskIndex)
        {
            Debug.Assert(task != null, "task should not be null");

            _task = task;
            // Until Dispose removes this handler, the task's event keeps a reference to this item.
            _task.StatusChanged += HandleTaskStatusChanged;

            _subTaskIndex = subTaskIndex;

            Sync();
        }

        public IAutomaticTask Task
        {
            get { return _task; }
        }

        private ITaskTemplate TaskTemplate
        {
            get { return _task.TaskTemplates[_subTaskIndex]; }
        }
     
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Debug.Assert(disposing);

            // The null check makes a second Dispose call do nothing.
            if (_task != null)
            {
                _task.StatusChanged -= HandleTaskStatusChanged;
            }
            _task = null;
        }

        #endregion
        #region Private Methods

        static string GetStatusMessage(IAutomaticTask task)
        {
            int error, warning, info;
            // Only the error and warning counts reach the message. For example, 2 errors and 1
            // warning pass 2 and 1 to the format string.
            TaskUtil.GetTotalMessageCounts(task, out error, out warning, out info);

            return
                string.Format(
                    StringResources.TaskMessagesCellRenderer_Format, error, warning);
        }

        static Garletor.Desktop.Platform.Services.JobStatus ToJobStatus(TaskStatus status)
        {
            switch (status)
            {
                case TaskStatus.Started:
                    return Garletor.Desktop.Platform.Services.JobStatus.Running;
                case TaskStatus.Cancelling:
                    return Garletor.Desktop.Platform.Services.JobStatus.Cancelling;
                case TaskStatus.Cancelled:
                    return Garletor.Desktop.Platform.Services.JobStatus.Cancelled;
                // Rejected and Failed both map to Failed. Any status not listed falls to None.
                case TaskStatus.Rejected:
                case TaskStatus.Failed:
                    return Garletor.Desktop.Platform.Services.JobStatus.Failed;
                case TaskStatus.Completed:
                    return Garletor.Desktop.Platform.Services.JobStatus.Completed;
                default:
                    return Garletor.Desktop.Platform.Services.JobStatus.None;
            }
        }

        #endregion

        private void HandleTaskStatusChanged(object sender, EventArgs e)
        {
            Sync();
        }

        void Sync()
        {
            Name = TaskTemplate.Name;
            PercentComplete = _task.PercentComplete;
            Status = ToJobStatus(_task.Status);
            StatusMessage = GetStatusMessage(_task);
            // Only Completed sets this, so a Cancelled or Failed task has a final Status but
            // IsFinished stays false.
            IsFinished = _task.Status == TaskStatus.Completed;
        }        
    }
}
