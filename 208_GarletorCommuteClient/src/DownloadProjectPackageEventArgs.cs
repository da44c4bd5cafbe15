using System.ComponentModel;

namespace Garletor.Commute.Client
{
    /// <summary>
    /// Event arguments for download package 
    /// </summary>
    public class DownloadProjectPackageEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets or sets the percent complete
        /// </summary>
        public int PercentComplete { get; set; }

        /// <summary>
        /// Gets or sets the description of the current operation
        /// </summary>
        public string CurrentOperationDescription { get; set; }
    }
}
