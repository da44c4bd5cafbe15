/*
 * Creates a FileOperationClient from the given server address, operation id and access mode,
 * exposed through the factory interface.
 */
using System;
using System.IO;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.IO
{
	public class FileOperationClientFactory : IFileOperationClientFactory
	{
		public IFileOperation CreateFileOperation(Uri uri, Guid operationId, FileAccess fileAccess)
		{
			return new FileOperationClient(uri, operationId, fileAccess);
		}
	}
}
