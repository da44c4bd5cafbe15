/*
 * Implements the file service with thin wrappers over FileInfo: one copies an existing file to a
 * new path, the other returns a file's length in bytes.
 */
using Garletor.TranslationStudio.Api.Common;
using System.IO;

namespace Garletor.TranslationStudio.Common.Helpers
{
    public class FileService : IFileService
    {
        public void CopyTo(string existingFilePath, string newFilePath, bool overwrite)
        {
            FileInfo fileInfo = new FileInfo(existingFilePath);
            // With overwrite false, an existing file at newFilePath makes FileInfo.CopyTo throw an
            // IOException.
            fileInfo.CopyTo(newFilePath, overwrite);
        }

        public long GetFileSizeInBytes(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            return fileInfo.Length;
        }
    }
}
