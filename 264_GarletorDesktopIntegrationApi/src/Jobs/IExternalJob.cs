using System;

namespace Garletor.Desktop.IntegrationApi.Jobs
{
    /// <summary>
    /// Represents an external job that can be executed and scheduled using the Studio's IJobService
    /// </summary>
    public interface IExternalJob
    {
        /// <summary>
        /// Returs the name of the job
        /// </summary>
        string JobName { get; }

        /// <summary>
        /// Executes the job
        /// </summary>
        /// <param name="context"> An instance to <see cref="IExternalJobExecutionContext"/> </param>
        void Execute(IExternalJobExecutionContext context);

        /// <summary>
        /// Callback that gets executed when the job has been canceled
        /// </summary>
        /// <param name="sender"> The original event sender. </param>
        /// <param name="e"> The event arguments. </param>
        void JobCanceled(object sender, EventArgs e);
    }

    /// <summary>
    /// Event arguments for when the job has progress to report
    /// </summary>
    public class JobProgressArgs : EventArgs
    {
        /// <summary>
        /// The progress in percent
        /// </summary>
        public int PercentComplete { get; set; }

        /// <summary>
        /// The progress message
        /// </summary>
        public string StatusMessage { get; set; }
    }

    /// <summary>
    /// Event arguments for when the job has finished.
    /// </summary>
    public class JobFinishedArgs : EventArgs
    {
        /// <summary>
        /// The finish result.
        /// </summary>
        public object Result;

        /// <summary>
        /// Whether the job was successful or not.
        /// </summary>
        public bool Success;
    }
}
