/*
 * Puts directory checks, listing, creation, deletion and a few path helpers behind an interface,
 * so callers can be given another implementation. Most members return plain arrays or System.IO
 * types, but GetParent returns the IDirectoryInfo wrapper.
 */
using System.IO;

namespace Garletor.Desktop.Platform.Interfaces.SystemIO
{
	/// <summary>
	/// A wrapper around the System.IO.Directory class.
	/// </summary>
	public interface IDirectory
	{
		bool Exists(string path);

		string[] GetAllFiles(string path);

		string[] GetFiles(string path);

		string[] GetFiles(string path, string searchPattern);

		bool IsPathRooted(string path);

		string Combine(string path1, string path2);

		char[] GetInvalidPathChars();

		DirectoryInfo CreateDirectory(string path);

		void Delete(string path, bool recursive);

		void Delete(string path);

		IDirectoryInfo GetParent(string path);

		string[] GetDirectories(string path);

		bool DirectoryContainsFiles(string directory);
	}
}
