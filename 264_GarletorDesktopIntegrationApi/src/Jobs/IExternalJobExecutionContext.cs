using System;

namespace Garletor.Desktop.IntegrationApi.Jobs
{
    /// <summary>
    /// This abstraction allows external jobs to report the job progress and check whether the job has been
    /// cancelled or not.
    /// </summary>
    public interface IExternalJobExecutionContext
    {
        /// <summary>
        /// Has job execution been canceled, either directly or due to a time out.
        /// </summary>
        bool CancelRequested { get; }

        /// <summary>
        /// Request job cancelation.
        /// </summary>
        /// <exception cref="InvalidOperationException">If this job is marked as uncancelable.</exception>
        void Cancel();

        /// <summary>
        /// Progress reporting method
        /// </summary>
        /// <param name="percentComplete">The percent completion</param>
        /// <param name="statusMessage">The status message</param>
        void ReportProgress(int percentComplete, string statusMessage);
    }
}
