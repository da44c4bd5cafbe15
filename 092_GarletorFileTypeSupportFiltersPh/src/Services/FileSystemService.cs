/*
 * Wraps FileInfo so that callers can read a file's UTC last-write time or whether it exists. Each
 * call builds a fresh FileInfo, so nothing is cached between calls.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services
{
    internal class FileSystemService
    {
        public DateTime RetrieveLastWriteTimeUtc(string filePath)
        {
            return CreateFileInfo(filePath).LastWriteTimeUtc;
        }

        public bool FileExists(string filePath)
        {
            return CreateFileInfo(filePath).Exists;
        }

        private static FileInfo CreateFileInfo(string filePath)
        {
            return new FileInfo(filePath);
        }
    }
}
