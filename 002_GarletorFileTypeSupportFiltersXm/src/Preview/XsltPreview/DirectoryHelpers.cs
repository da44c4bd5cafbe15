using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;


namespace Garletor.FileTypeSupport.Filters.Xml.Preview.XsltPreview
{
    /// <summary>
    /// Provides methods for directory access.
    /// </summary>
    internal static class DirectoryHelpers
    {
        /// <summary>
        /// Lists all files in a given directory.
        /// </summary>
        /// <param name="directoryPath">Path to the directory to list.</param>
        /// <returns>List of all files in the given directoy.</returns>
        public static List<string> GetAllFilesRecursively(string directoryPath)
        {
            // Files in a folder are listed before the files of its subfolders, recursing depth
            // first. A missing or unreadable directory throws from Directory.GetFiles.
            List<string> usedFiles = new List<string>();

            foreach (string path in Directory.GetFiles(directoryPath))
            {
                usedFiles.Add(path);
            }

            foreach (string directory in Directory.GetDirectories(directoryPath))
            {
                usedFiles.AddRange(GetAllFilesRecursively(directory));
            }

            return usedFiles;
        }
        /// <summary>
        /// Zips a directory.
        /// </summary>
        /// <param name="folderName">Name of the directory.</param>
        /// <param name="outputPath">Destination.</param>
        public static void Zip(string folderName, string outputPath)
        {
            // File.Create overwrites an existing file at outputPath.
            using (FileStream zipFile = File.Create(outputPath))
            {
                using (ZipOutputStream zipStream = new ZipOutputStream(zipFile))
                {
                    zipStream.SetLevel(9); //0-9, 9 being the highest level of compression
                    // Gives the length of the folder prefix to strip, plus its separator, so entry
                    // names are relative to the folder. For example, "C:\\a" gives 5, turning
                    // "C:\\a\\b.xml" into "b.xml". A trailing backslash is already counted in the
                    // length.
                    int folderOffset = folderName.Length + (folderName.EndsWith("\\", StringComparison.Ordinal) ? 0 : 1);
                    AddFolderToZip(folderName, zipStream, folderOffset);
                }
            }
        }
        /// <summary>
        /// Adds a folder to zip.
        /// </summary>
        /// <param name="path">Path to the directory.</param> 
        /// <param name="zipStream">Compressed stream.</param>
        /// <param name="folderOffset">The folder length.</param>
        private static void AddFolderToZip(string path, ZipOutputStream zipStream, int folderOffset)
        {
            // Each file's entry is written and closed before the next one starts. Subfolders
            // follow, using the same offset, so their entries keep their relative subfolder path.
            string[] files = Directory.GetFiles(path);
            foreach (string filename in files)
            {
                FileInfo fileInfo = new FileInfo(filename);

                string entryName = filename.Substring(folderOffset); // Makes the name in zip based on the folder
                entryName = ZipEntry.CleanName(entryName); // Removes drive from name and fixes slash direction
                ZipEntry newEntry = new ZipEntry(entryName);
                newEntry.DateTime = fileInfo.LastWriteTime; // Note: ziplib works in 2 second intervals
                // The size is taken from FileInfo before the copy, so it must match the bytes
                // read. A file that changes in between would disagree with it.
                newEntry.Size = fileInfo.Length;

                zipStream.PutNextEntry(newEntry);

                // Zip the file in buffered chunks
                // The "using" will close the stream even if an exception occurs
                byte[] buffer = new byte[4096];
                using (FileStream streamReader = File.OpenRead(filename))
                {
                    StreamUtils.Copy(streamReader, zipStream, buffer);
                }
                zipStream.CloseEntry();
            }
            string[] folders = Directory.GetDirectories(path);
            foreach (string folder in folders)
            {
                AddFolderToZip(folder, zipStream, folderOffset);
            }
        }
    }
}
