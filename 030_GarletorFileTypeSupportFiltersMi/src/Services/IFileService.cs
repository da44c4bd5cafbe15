/*
 * Puts file system work behind one interface: file and directory wrappers, opening and writing
 * streams, copying, listing files, extracting and building archives, and deleting folders.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal interface IFileService
    {
        IFileInfo GetFileInfo(string path);
        IDirectoryInfo GetDirectoryInfo(string path);
        Stream Open(string path);
        bool FileExists(string path);

        Stream Write(string outputFilePath);
        TextWriter Write(string outputFilePath, System.Text.Encoding encoding);
        
        void CopyTo(string inputFilePath, string outputFilePath);

        /// <summary>
        /// includeSubfolders defaults to true, so leaving it out includes subfolders as well.
        /// </summary>
        List<string> GetFiles(string directoryPath, bool includeSubfolders = true);
        string ExtractArchive(string archivePath);
        string ExtractArchive(Stream archiveStream);
        void Compress(string folderPath, string outputFilePath);
        void Compress(string folderPath, Stream outputStream);
        void DeleteFolder(string folderPath);
    }
}
