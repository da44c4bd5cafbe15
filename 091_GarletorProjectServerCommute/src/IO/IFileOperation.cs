using System;
using System.IO;

namespace Garletor.ProjectServer.Commute.IO
{
    /// <summary>
    /// Represents a mechanism for file upload and download operations.
    /// </summary>
    /// <remarks>
    /// This interface is used to upload or download project files, project packages
    /// or project synchronization archives
    /// </remarks>
    public interface IFileOperation
    {
        /// <summary>
        /// Gets the Id of the file transferred.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the data stream of the file transferred.
        /// </summary>
        Stream Stream { get; }

        /// <summary>
        /// Gets the flag controlling whether the data is sent compressed.
        /// </summary>
        bool UseCompression { get; }

        /// <summary>
        /// Uploads a file from the local file system to the server endpoint.
        /// </summary>
        /// <param name="sourcePath">The local source file path.</param>
        /// <param name="progressEventHandler">Receives upload progress status.</param>
        void Upload(string sourcePath, EventHandler<FileOperationEventArgs> progressEventHandler);

        /// <summary>
        /// Uploads a data stream to the server endpoint.
        /// </summary>
        /// <param name="sourceStream">The data stream to push to the server endpoint.</param>
        /// <param name="progressEventHandler">Receives upload progress status.</param>
        void Upload(Stream sourceStream, EventHandler<FileOperationEventArgs> progressEventHandler);

        /// <summary>
        /// Downloads a file from the server endpoint to the local file system.
        /// </summary>
        /// <param name="destinationPath">The local file path to store the file data.</param>
        /// <param name="progressEventHandler">Receives download progress status.</param>
        void Download(string destinationPath, EventHandler<FileOperationEventArgs> progressEventHandler);

        /// <summary>
        /// Downloads file data from the server endpoint to a data stream.
        /// </summary>
        /// <param name="destinationStream">The data stream to pull file data from the message source.</param>
        /// <param name="progressEventHandler">Receives download progress status.</param>
        void Download(Stream destinationStream, EventHandler<FileOperationEventArgs> progressEventHandler);

        /// <summary>
        /// Immediately cancels the network streaming operation.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Concludes the network streaming operation.
        /// </summary>
        /// <returns>
        /// The local project file identifier for the block file transfer
        /// and null for the project package transfer operations.
        /// </returns>
        Guid? Complete();
    }
}
