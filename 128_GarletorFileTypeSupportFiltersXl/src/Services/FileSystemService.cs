/*
 * Answers file queries by building a fresh FileInfo on each call, so every result reflects the
 * file system at that moment rather than cached state.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	internal class FileSystemService : IFileSystemService
    {
        public DateTime RetrieveLastWriteTimeUtc(string filePath)
        {
            return CreateFileInfo(filePath).LastWriteTimeUtc;
        }

        public bool FileExists(string filePath)
        {
            // Exists yields false for a missing path instead of throwing.
            return CreateFileInfo(filePath).Exists;
        }

        private static FileInfo CreateFileInfo(string filePath)
        {
            return new FileInfo(filePath);
        }
    }
}
