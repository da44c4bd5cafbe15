using System.IO;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
    /// <summary>
    /// Thin pass-through over FileInfo so callers can work against IFileInfo.
    /// </summary>
    public class FileInfoWrapper : IFileInfo
    {
        private readonly FileInfo _fileInfo;

        public FileInfoWrapper(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }

        public bool Exists
        {
            get { return _fileInfo.Exists; }
        }

        public string Name
        {
            get { return _fileInfo.Name; }
        }

        public string FullName
        {
            get { return _fileInfo.FullName; }
        }

        /// <summary>
        /// The folder of the file; null for a path with no folder.
        /// </summary>
        public Garletor.Platform.Interfaces.SystemIO.IDirectoryInfo Directory
        {
            get { return _fileInfo.Directory == null ? null : new DirectoryInfoWrapper(_fileInfo.Directory); }
        }

        public string Extension
        {
            get { return _fileInfo.Extension; }
        }

        public long Length
        {
            // Throws for a file that does not exist, unlike Exists.
            get { return _fileInfo.Length; }
        }

        public void Refresh()
        {
            _fileInfo.Refresh();
        }
    }
}
