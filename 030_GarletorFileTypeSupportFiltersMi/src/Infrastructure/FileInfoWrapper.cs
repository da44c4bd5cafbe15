using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// A file on disk, behind the interface the services take.
    /// </summary>
    internal class FileInfoWrapper : IFileInfo
    {
        private readonly FileInfo _fileInfo;

        public FileInfoWrapper(string path)
        {
            _fileInfo = new FileInfo(path);
        }

        public bool Exists => _fileInfo.Exists;

        public long Length => _fileInfo.Length;

        public DateTime LastWriteTimeUtc => _fileInfo.LastWriteTimeUtc;

        /// <summary>
        /// Overwrites the destination if it already exists.
        /// </summary>
        public void CopyOver(string destinationPath)
        {
            _fileInfo.CopyTo(destinationPath, true);
        }
    }
}
