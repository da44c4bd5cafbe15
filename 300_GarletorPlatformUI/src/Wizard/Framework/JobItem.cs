/*
 * Mirrors an IJob's state onto a WorkItem. The constructor subscribes to the job's StatusChanged
 * event and copies its name, progress, message, status and finished flag. Each later status change
 * copies them again, until disposal unsubscribes and releases the job.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public class JobItem:WorkItem, IDisposable
    {
        public JobItem(IJob job)
        {
            Job = job;
            Job.StatusChanged += HandleJobStatusChanged;
            // This first copy fills the item before any status event has fired.
            Sync();
        }

        public IJob Job { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Job != null)
            {
                Job.StatusChanged -= HandleJobStatusChanged;
            }
            Job = null;
        }

        private void HandleJobStatusChanged(IJob job)
        {
            Sync();
        }

        private void Sync()
        {
            Name = Job.Name;
            PercentComplete = Job.PercentComplete;
            StatusMessage = Job.StatusMessage;
            Status = Job.Status;
            IsFinished = Job.IsFinished;
        }
    }
}
