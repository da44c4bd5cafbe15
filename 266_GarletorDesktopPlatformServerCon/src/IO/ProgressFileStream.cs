using System;
using System.IO;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.IO
{
	/// <summary>
	/// Copies in blocks and raises the progress after each block, with the bytes copied so far and the
	/// source's length (0 for a source that can't tell it).
	/// </summary>
	public class ProgressFileStream : IProgressFileStream
	{
		private const int BufferSize = 81920;

		public void CopyStream(Stream sourceStream, Stream destinationStream)
		{
			CopyStream(sourceStream, destinationStream, null);
		}

		public void CopyStream(Stream sourceStream, Stream destinationStream, EventHandler<FileOperationEventArgs> progressEventHandler)
		{
			if (sourceStream == null)
			{
				throw new ArgumentNullException(nameof(sourceStream));
			}
			if (destinationStream == null)
			{
				throw new ArgumentNullException(nameof(destinationStream));
			}

			var totalBytes = sourceStream.CanSeek ? sourceStream.Length - sourceStream.Position : 0;
			var buffer = new byte[BufferSize];
			long bytesTransferred = 0;
			int read;
			while ((read = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
			{
				destinationStream.Write(buffer, 0, read);
				bytesTransferred += read;

				if (progressEventHandler != null)
				{
					var args = new FileOperationEventArgs(bytesTransferred, totalBytes);
					progressEventHandler(this, args);
					if (args.Cancel)
					{
						return;
					}
				}
			}
		}
	}
}
