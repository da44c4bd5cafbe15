/*
 * Wraps FileInfo behind IFileInfo, and each member forwards to it. FileInfo caches its state after
 * the first read, and nothing here refreshes it.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal class FileInfoWrapper : IFileInfo
    {
        private readonly FileInfo _fileInfo;

        public FileInfoWrapper(string path)
        {
            _fileInfo = new FileInfo(path);
        }

        public virtual bool Exists
        {
            get { return _fileInfo.Exists; }
        }

        public Int64 Length
        {
            get { return _fileInfo.Length; }
        }

        public DateTime LastWriteTimeUtc
        {
            get { return _fileInfo.LastWriteTimeUtc; }
        }

        public void CopyOver(string destinationPath)
        {
            // Overwrites any file already at the destination.
            _fileInfo.CopyTo(destinationPath, true);
        }
    }
}
