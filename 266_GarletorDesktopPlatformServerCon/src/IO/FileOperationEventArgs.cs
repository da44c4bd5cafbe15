using System.ComponentModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.IO
{
    /// <summary>
    /// Event arguments object for file transfer progress events
    /// </summary>
    public class FileOperationEventArgs: CancelEventArgs
    {
        /// <summary>
        /// Constructor for FileOperationEventArgs
        /// </summary>
        /// <param name="bytesTransferred">The number of bytes transferred</param>
        /// <param name="totalBytes">The total number of bytes to process</param>
        public FileOperationEventArgs(long bytesTransferred, long totalBytes)
        {
            // Cancel starts as false. No check relates bytesTransferred to totalBytes.
            BytesTransferred = bytesTransferred;
            TotalBytes = totalBytes;
        }

        /// <summary>
        /// Constructor for FileOperationEventArgs
        /// </summary>
        /// <param name="bytesTransferred">The number of bytes transferred</param>
        /// <param name="totalBytes">The total number of bytes to process</param>
        public FileOperationEventArgs(long bytesTransferred, long totalBytes, bool cancel): base(cancel)
        {
            BytesTransferred = bytesTransferred;
            TotalBytes = totalBytes;
        }

        /// <summary>
        /// The number of bytes transferred
        /// </summary>
        public long BytesTransferred { get; private set; }

        /// <summary>
        /// The total number of bytes to process
        /// </summary>
        public long TotalBytes { get; private set; }
    }
}
