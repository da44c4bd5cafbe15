/*
 * Puts path-string handling, invalid-character lookup and well-known folders such as the temp and
 * roaming application-data paths behind an interface. Callers can then use it without calling
 * System.IO.Path directly.
 */
namespace Garletor.Desktop.Platform.Interfaces.SystemIO
{
	/// <summary>
	/// A wrapper around the System.IO.Path class.
	/// </summary>
	public interface IPath
	{
		string ChangeExtension(string originalPath, string newExtension);

		string GetFileNameWithoutExtension(string path);

		string Combine(string path1, string path2);

		char[] GetInvalidFileNameChars();

		char[] GetPrintableInvalidFileNameChars();

		string GetDirectoryName(string path);

		string GetRandomFileName();

		string GetTempPath();

		string GetFullPath(string path);

		string GetFileName(string path);

		string GetExtension(string path);

		string GetAppDataRoamingPath();
	}
}
