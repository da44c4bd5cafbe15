/*
 * File access abstraction covering existence checks, file info, a StreamReader for input, and a
 * TextWriter that may start with a UTF-8 BOM.
 */
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
    public interface IFileSystemService
    {
        bool FileExists(string filePath);
        StreamReader PrepareReader(string filePath);
        TextWriter PrepareWriter(string filePath, bool shouldWriteUtf8Bom);
        FileInfo GetFileInfo(string inputFilePath);
    }
}
