using System;

namespace Garletor.Desktop.IntegrationApi.Jobs
{
    /// <summary>
    /// Custom interface for Jobs that report progress
    /// </summary>
    public interface IExternalJobWithProgress : IExternalJob
    {
        /// <summary>
        /// Occurs when job progress is updated
        /// </summary>
        event EventHandler<JobProgressArgs> ProgressReported;
    }
}
