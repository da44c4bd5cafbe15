using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
    #region -- JobExecutionContext --
    /// <summary>
    /// Encapsulates all the information that a job needs in order to configure itself,
    /// and all the feedback events I need to make it update itself.
    /// </summary>
    class JobExecutionContext : Garletor.Desktop.Platform.Services.IJobExecutionContext
    {
        #region -- Private Members --
        private Job _job = null;
        private String _currentStatusMessage = null;
        /// <summary>
        /// -1 lies outside the 0..100 range, so the first percentage report is always forwarded,
        /// even when it is 0.
        /// </summary>
        private int _currentPercentComplete = -1;
        #endregion
        #region -- Constructor --
        public JobExecutionContext(Job job)
        {
            _job = job;
        }
        #endregion
        #region -- Public Methods --
        /// <summary>
        /// Returns true if the job should cancel the operation it's performing.  This is spurred by the owner of the job calling "Cancel".
        /// </summary>
        /// <summary>
        /// Whether the job was cancelled (its status says so).
        /// </summary>
        public event EventHandler Canceled;

        public bool CancelRequested
        {
            get { return _job.CancelRequested; }
        }
        /// <summary>
        /// Notifies the job control of the percentage of the way it has reached in accomplishing the tasks it needs to perform.
        /// </summary>
        /// <param name="percentComplete">a value between 0 and 100.</param>
        public void ReportProgress(int percentComplete)
        {
            // Only changes reach the job, so a worker may report the same percentage in a tight
            // loop without flooding the job.
            if (_currentPercentComplete != percentComplete)
            {
                _currentPercentComplete = percentComplete;
                _job.ReportProgress(percentComplete);
            }
        }

        /// <summary>
        /// Notifies the job control of the percentage of the way it has reached in accomplishing the tasks
        /// it needs to perform.  Also, provides a new status string to display to the user.
        /// </summary>
        /// <param name="percentComplete">an integer between 0 and 100 inclusive</param>
        /// <param name="statusMessage">the status message text</param>
        public void ReportProgress(int percentComplete, String statusMessage)
        {
            // Forwards when either value differs, and updates both cached values, so later
            // single-value overloads compare against what was last sent.
            if (_currentPercentComplete != percentComplete ||
                _currentStatusMessage != statusMessage)
            {
                _currentPercentComplete = percentComplete;
                _currentStatusMessage = statusMessage;

                _job.ReportProgress(percentComplete, statusMessage);
            }
        }

        /// <summary>
        /// Sets the current status message that is displayed to the user.
        /// </summary>
        /// <param name="statusMessage">the new status message text</param>
        public void ReportProgress(String statusMessage)
        {
            if (_currentStatusMessage != statusMessage)
            {
                _currentStatusMessage = statusMessage;
                _job.ReportProgress(statusMessage);
            }
        }

        /// <summary>
        /// Causes the job that is doing the work to be cancelled.
        /// </summary>
        public void Cancel()
        {
            // Cancellation is routed through the job, and CancelRequested reads the job's state.
            _job.CancelOnWorkerThread();
            Canceled?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
    #endregion
}
