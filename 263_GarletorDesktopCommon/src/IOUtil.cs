using System.IO;
using System.Linq;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// File system checks the dialogs make before they write to a folder.
	/// </summary>
	public static class IOUtil
	{
		/// <summary>
		/// Whether the folder or any of its subfolders holds a file; false for a missing folder.
		/// </summary>
		public static bool DirectoryContainsFiles(string directory)
		{
			return Directory.Exists(directory) && Directory.EnumerateFiles(directory, "*", SearchOption.AllDirectories).Any();
		}
	}
}
