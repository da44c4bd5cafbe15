using System.ComponentModel;

namespace Garletor.ProjectServer.Commute.IO
{
    /// <summary>
    /// Provides data for the file operation progress events.
    /// </summary>
    /// <remarks>
    /// This class contains additional information about the transferred bytes and the total file size.
    /// </remarks>
    public class FileOperationEventArgs : CancelEventArgs
    {
        #region class constructors

        /// <summary>
        /// Class constructor for FileOperationEventArgs.
        /// </summary>
        /// <param name="bytesTransferred">The number of bytes transferred.</param>
        /// <param name="totalBytes">The total number of bytes to be transferred.</param>
        public FileOperationEventArgs(long bytesTransferred, long totalBytes)
        {
            // Both counts are stored as given, with no range check. A percentage needs a guard for
            // TotalBytes of zero; for example, 512 of 2048 bytes is 25 percent.
            this.BytesTransferred = bytesTransferred;
            this.TotalBytes = totalBytes;
        }

        /// <summary>
        /// Class constructor for FileOperationEventArgs.
        /// </summary>
        /// <param name="bytesTransferred">The number of bytes transferred.</param>
        /// <param name="totalBytes">The total number of bytes to be transferred.</param>
        /// <param name="cancel">Indicates whether the operation should be canceled.</param>
        public FileOperationEventArgs(long bytesTransferred, long totalBytes, bool cancel)
            : base(cancel)
        {
            // The base constructor sets the initial Cancel flag. The other overload leaves it at
            // the CancelEventArgs default of false.
            this.BytesTransferred = bytesTransferred;
            this.TotalBytes = totalBytes;
        }

        #endregion

        #region class properties

        /// <summary>
        /// Gets the number of the transferred bytes.
        /// </summary>
        /// <remarks>
        /// This property contains the number of bytes currently uploaded or downloaded.
        /// </remarks>
        public long BytesTransferred
        {
            get;
            // The private setters fix both counts at construction, so Cancel is the only member a
            // progress handler can change.
            private set;
        }

        /// <summary>
        /// Gets the total number of the bytes to be transferred.
        /// </summary>
        /// <remarks>
        /// This property is typically used to calculate the operation percent complete.
        /// </remarks>
        public long TotalBytes
        {
            get;
            private set;
        }

        #endregion
    }
}
