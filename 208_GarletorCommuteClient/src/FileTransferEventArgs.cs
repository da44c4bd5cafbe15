using System.ComponentModel;

namespace Garletor.Commute.Client
{
    /// <summary>
    /// Reports per-file and overall byte counts for a transfer; setting Cancel asks the transfer to
    /// stop.
    /// </summary>
    public class FileTransferEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets or sets the name of the current file being transferred
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the number of bytes of the current file that have been transferred
        /// </summary>
        public long FileBytesTransferred { get; set; }

        /// <summary>
        /// Gets or sets the total number of bytes of the current file that need to be transferred
        /// </summary>
        public long FileTotalBytes { get; set; }
        /// <summary>
        /// Gets or sets the total number of bytes that have been transferred across all files
        /// </summary>
        public long BytesTransferred { get; set; }

        /// <summary>
        /// Gets or sets the total number of bytes all files to transfer will have after compression
        /// </summary>
        public long TotalBytes { get; set; }
    }
}
