/*
 * Implements the file service over System.IO: file and directory info wrappers, opening, writing
 * and copying files, recursive file listing, and zip extraction and compression through Zip.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class FileService : IFileService
    {
        public IFileInfo GetFileInfo(string path)
        {
            return new FileInfoWrapper(path);
        }

        public IDirectoryInfo GetDirectoryInfo(string path)
        {
            return new DirectoryInfoWrapper(path);
        }

        public Stream Open(string path)
        {
            return File.OpenRead(path);
        }

        public bool PathExists(string path)
        {
            return File.Exists(path);
        }

        public TextWriter Write(string outputFilePath, Encoding encoding)
        {
            // Opens for overwrite, not append, with the given encoding.
            return new StreamWriter(outputFilePath,false, encoding);
        }

		public TextWriter WriteInsideFile(string outputFilePath)
		{
			// Opens an existing file without truncating it, so writing starts at offset 0 and
			// bytes past the new text stay in place; a missing file throws.
			return new StreamWriter(File.Open(outputFilePath, FileMode.Open));
		}

        public void CopyTo(string inputFilePath, string outputFilePath)
        {
            // Overwrites an existing output file.
            File.Copy(inputFilePath, outputFilePath, true);
        }

        public List<string> GetFiles(string directoryPath)
        {
            var filesFromTempFolder = new List<string>();

            // Files directly in the folder come first, then those of each subfolder, collected
            // depth-first as FilesInSubDirectories calls back into GetFiles.
            filesFromTempFolder.AddRange(Directory.GetFiles(directoryPath));

            filesFromTempFolder.AddRange(FilesInSubDirectories(directoryPath));

            return filesFromTempFolder;
        }

        private IEnumerable<string> FilesInSubDirectories(string filePath)
        {
            var filesFromTempFolder = new List<string>();
            var directories = Directory.GetDirectories(filePath);

            foreach (var directory in directories)
            {
                filesFromTempFolder.AddRange(GetFiles(directory));
             }

            return filesFromTempFolder;
        }

        public string ExtractArchive(string archivePath)
        {
            return Zip.Extract(archivePath);
        }

        public void Compress(string targetFolderPath, string outputFilePath)
        {
            Zip.Compress(targetFolderPath, outputFilePath);
        }
    }
}
