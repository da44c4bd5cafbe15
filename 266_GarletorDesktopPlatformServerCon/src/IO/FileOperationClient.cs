/*
 * Wraps one server-side file operation, identified by a Guid, for moving file bytes up or down. A
 * FileOperationStream opened in the constructor carries the data for the object's whole lifetime.
 * The path-based Upload and Download overloads open the local file and pass it to the stream
 * overloads, which copy with progress callbacks. Cancel and Complete do not use that stream: each
 * opens its own short-lived service connection to end the operation on the server.
 */
using System;
using System.IO;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.IO
{
	public sealed class FileOperationClient : IFileOperation
	{
		private readonly FileOperationStream _stream;
		private readonly Uri _serverUri;

		public FileOperationClient(Uri serverUri, Guid operationId, FileAccess fileAccess)
		{
			_serverUri = serverUri;
			Id = operationId;
			_stream = new FileOperationStream(_serverUri, Id, fileAccess);
		}

		public Guid Id { get; }

		public void Upload(string sourcePath, EventHandler<FileOperationEventArgs> progressEventHandler)
		{
			using (var sourceStream = File.OpenRead(sourcePath))
			{
				Upload(sourceStream, progressEventHandler);
			}
		}

		public void Upload(Stream sourceStream, EventHandler<FileOperationEventArgs> progressEventHandler)
		{
			// CanWrite follows the FileAccess passed to the constructor, so uploading through an
			// operation opened read-only throws here before any bytes are copied.
			if (!_stream.CanWrite)
			{
				throw new InvalidOperationException("Error, cannot read from current Stream.");
			}

			FileStreamUtil.CopyStream(sourceStream, _stream, progressEventHandler);
		}

		public void Download(string destinationPath, EventHandler<FileOperationEventArgs> progressEventHandler)
		{
			// File.Create truncates an existing file, so a failed download can leave the
			// destination empty or partial.
			using (var destinationStream = File.Create(destinationPath))
			{
				Download(destinationStream, progressEventHandler);
			}
		}

		public void Download(Stream destinationStream, EventHandler<FileOperationEventArgs> progressEventHandler)
		{
			// A write-only operation is rejected here before any data is copied.
			if (!_stream.CanRead)
			{
				throw new InvalidOperationException("Error, cannot read from current Stream.");
			}

			FileStreamUtil.CopyStream(_stream, destinationStream, progressEventHandler);
		}

		public void Cancel()
		{
			using (var client = FileOperationServiceClient.Connect(_serverUri))
			{
				client.CancelOperation(Id);
			}
		}

		public Guid? Complete()
		{
			using (var client = FileOperationServiceClient.Connect(_serverUri))
			{
				return client.CompleteOperation(Id);
			}
		}

		public void Dispose()
		{
			_stream.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
