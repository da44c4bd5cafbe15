using System.IO;
using System.Linq;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
    /// <summary>
    /// IDirectory over System.IO.Directory.
    /// </summary>
    public class DirectoryWrapper : IDirectory
    {
        public bool Exists(string path) => Directory.Exists(path);

        /// <summary>
        /// The files of the folder and of all its subfolders.
        /// </summary>
        public string[] GetAllFiles(string path) => Directory.GetFiles(path, "*", SearchOption.AllDirectories);

        public string[] GetFiles(string path) => Directory.GetFiles(path);

        public string[] GetFiles(string path, string searchPattern) => Directory.GetFiles(path, searchPattern);

        public bool IsPathRooted(string path) => Path.IsPathRooted(path);

        public string Combine(string path1, string path2) => Path.Combine(path1, path2);

        public char[] GetInvalidPathChars() => Path.GetInvalidPathChars();

        public DirectoryInfo CreateDirectory(string path) => Directory.CreateDirectory(path);

        public void Delete(string path, bool recursive) => Directory.Delete(path, recursive);

        public void Delete(string path) => Directory.Delete(path);

        /// <summary>
        /// The parent folder; null for a root.
        /// </summary>
        public IDirectoryInfo GetParent(string path)
        {
            var parent = Directory.GetParent(path);
            return parent == null ? null : new DirectoryInfoWrapper(parent);
        }

        public string[] GetDirectories(string path) => Directory.GetDirectories(path);

        /// <summary>
        /// Whether the folder or any of its subfolders holds a file; false for a missing folder.
        /// </summary>
        public bool DirectoryContainsFiles(string directory)
        {
            return Directory.Exists(directory) && Directory.EnumerateFiles(directory, "*", SearchOption.AllDirectories).Any();
        }
    }
}
