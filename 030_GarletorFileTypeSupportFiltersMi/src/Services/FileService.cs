/*
 * Wraps System.IO file and directory calls and hands archive work to Zip. Callers own and must
 * dispose the streams and writers it returns. GetFiles walks a whole folder tree by calling itself
 * through FilesInSubDirectories. Compress to a file path first creates a missing output folder.
 * DeleteFolder returns quietly for an empty or missing path and ignores IO and access errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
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

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// File.Create truncates an existing file to zero length, so earlier contents are lost.
        /// </summary>
        public Stream Write(string outputFilePath)
        {
            return File.Create(outputFilePath);
        }

        public TextWriter Write(string outputFilePath, Encoding encoding)
        {
            // Passing false to StreamWriter makes it overwrite an existing file instead of
            // appending to it.
            return new StreamWriter(outputFilePath, false, encoding);
        }

        public void CopyTo(string inputFilePath, string outputFilePath)
        {
            // The true flag lets the copy replace an existing output file instead of throwing.
            File.Copy(inputFilePath, outputFilePath, true);
        }

        /// <summary>
        /// Files of the top folder come first, then each subfolder's files depth first, e.g.
        /// a/x.txt, then a/b/y.txt, then a/b/c/z.txt.
        /// </summary>
        public List<string> GetFiles(string directoryPath, bool includeSubfolders = true)
        {
            var files = new List<string>();
            files.AddRange(Directory.GetFiles(directoryPath));

            if (includeSubfolders)
            {
                files.AddRange(FilesInSubDirectories(directoryPath));
            }

            return files;
        }

        private IEnumerable<string> FilesInSubDirectories(string filePath)
        {
            var files = new List<string>();
            var folders = Directory.GetDirectories(filePath);

            foreach (var folder in folders)
            {
                // This calls GetFiles with its default includeSubfolders of true, so the recursion
                // reaches every depth.
                files.AddRange(GetFiles(folder));
            }

            return files;
        }

        public string ExtractArchive(string archivePath)
        {
            return Zip.Extract(archivePath);
        }

        public string ExtractArchive(Stream archiveStream)
        {
            return Zip.Extract(archiveStream);
        }

        /// <summary>
        /// Only the path overload of Compress calls this. A bare file name gives an empty folder
        /// name, so nothing is created then.
        /// </summary>
        private static void EnsureOutputFolderExists(string outputFilePath)
        {
            var outputFolder = Path.GetDirectoryName(outputFilePath);
            if (!string.IsNullOrEmpty(outputFolder) && !Directory.Exists(outputFolder))
            {
                Directory.CreateDirectory(outputFolder);
            }
        }

        public void Compress(string folderPath, Stream outputStream)
        {
            Zip.Compress(folderPath, outputStream, false);
        }

        public void Compress(string folderPath, string outputFilePath)
        {
            EnsureOutputFolderExists(outputFilePath);
            Zip.Compress(folderPath, outputFilePath);
        }

        public void DeleteFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return;
            }

            if (!Directory.Exists(folderPath))
            {
                return;
            }

            // Delete errors are swallowed, so the folder may still partly exist and the caller
            // cannot tell.
            try
            {
                Directory.Delete(folderPath, true);
            }
            catch (IOException)
            {
                // intentionally empty
            }
            catch (UnauthorizedAccessException)
            {
                // intentionally empty
            }
        }
    }
}
