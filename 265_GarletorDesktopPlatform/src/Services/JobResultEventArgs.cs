using System;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// How a job request's job ended.
    /// </summary>
    public class JobResultEventArgs : EventArgs
    {
        public bool isJobFinishedWithoutErrors { get; set; }

        /// <summary>
        /// The exception the job ended with, when it failed.
        /// </summary>
        public Exception JobExceptionDetails { get; set; }

        /// <summary>
        /// What the job gives back to its listeners, when it ended without errors.
        /// </summary>
        public object ReturnedData { get; set; }
    }
}
