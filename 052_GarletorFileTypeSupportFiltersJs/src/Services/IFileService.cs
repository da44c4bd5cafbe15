/*
 * Abstracts file access: opening a stream, reading file metadata, and writing JSON text in a
 * chosen encoding.
 */
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    public interface IFileService
    {
        Stream Open(string path);
        FileInfo GetFileInfo(string path);
        void WriteTextInFile(string filePath, string targetJson, Encoding encoding);
    }
}
