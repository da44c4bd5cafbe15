using System.IO;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.IO
{
	/// <summary>
	/// <para type="description">Defines an abstract factory for creating file operation clients.</para>
	/// </summary>
	/// <remarks><para type="description">Different factories can create different types of file operation clients: local file operations, file operations using DCF, file operations using WebDAV.</para></remarks>
	public interface IFileOperationClientFactory
	{
		/// <summary>
		/// <para type="description">Creates a file operation client using the specified URI.</para>
		/// </summary>
		/// <param name="uri"><para type="description">The URI for the required file operation client.</para></param>
		/// <param name="operationId"><para type="description">An identifier to associate with all operations for this file. This can be used, for example, as the RemoteOperationID when uploading data, to correlate the upload with other operations.</para></param>
		/// <param name="fileAccess">The type of access required to the file: Read, Write, or ReadWrite.</param>
		/// <returns><para type="description">The file operation client for performing operations.</para></returns>
		IFileOperation CreateFileOperation(System.Uri uri, System.Guid operationId, System.IO.FileAccess fileAccess);
	}
}
