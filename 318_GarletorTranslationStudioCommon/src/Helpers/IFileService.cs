/*
 * File operations behind an interface: copying a file and reading its size in bytes.
 */
namespace Garletor.TranslationStudio.Common.Helpers
{
    public interface IFileService
    {
        void CopyTo(string existingFilePath, string newFilePath, bool overwrite);
        long GetFileSizeInBytes(string filePath);
    }
}
