using System.Reactive;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.IntegrationApi.Jobs
{
    /// <summary>
    /// Event used for scheduling an external job
    /// </summary>
    public class ExecuteExternalJobEvent
    {
        /// <summary>
        /// Event used for scheduling an external job
        /// </summary>
        /// <param name="job"></param>
        public ExecuteExternalJobEvent(IExternalJob job)
        {
            // The job is stored as given. A null job makes ExternalJobService throw when it builds
            // the request.
            Job = job;
        }

        /// <summary>
        /// Returns the external job instance
        /// </summary>
        public IExternalJob Job { get; }
    }
}
