using System.ComponentModel;

namespace Garletor.Commute.Client
{
    /// <summary>
    /// Progress for publish and settings updates; a handler can set Cancel to ask for the operation
    /// to stop.
    /// </summary>
    public class ProgressEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets or sets the percent complete
        /// </summary>
        public int PercentComplete
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the description of the current operation
        /// </summary>
        public string CurrentOperationDescription
        {
            get; set;
        }
    }
}
