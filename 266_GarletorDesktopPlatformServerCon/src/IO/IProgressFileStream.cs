using System;
using System.IO;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.IO
{
	/// <summary>
	/// Copies a file's content from one stream to another, telling the progress as it goes; a progress
	/// handler that sets Cancel stops the copy.
	/// </summary>
	public interface IProgressFileStream
	{
		void CopyStream(Stream sourceStream, Stream destinationStream);

		void CopyStream(Stream sourceStream, Stream destinationStream, EventHandler<FileOperationEventArgs> progressEventHandler);
	}
}
