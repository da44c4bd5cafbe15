using System.IO;

namespace Garletor.Platform.Interfaces.SystemIO
{
    /// <summary>
    /// Folder operations behind an interface, so that callers can be tested without a disk.
    /// </summary>
    public interface IDirectory
    {
        bool Exists(string path);

        /// <summary>
        /// Every file in the folder and its subfolders.
        /// </summary>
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

        /// <summary>
        /// True when the folder or one of its subfolders holds a file.
        /// </summary>
        bool DirectoryContainsFiles(string directory);
    }
}
