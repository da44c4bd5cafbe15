using ICSharpCode.SharpZipLib.Zip;
using Garletor.FileTypeSupport.Framework;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    /// <summary>
    /// Contains methods to zip and unzip compound office files
    /// </summary>
    public static class Zip
    {
        /// <summary>
        /// Extracts the compressed file.
        /// </summary>
        /// <param name="filePath">The file path to Word/Powerpoint zip file.</param>
        /// <returns>The extraction directory</returns>
        public static string Extract(string filePath)
        {
            FastZip unzip = new FastZip();

            string extractionDirectory;
            // The manager is disposed right after its path is read, so only the path is kept; the
            // extracted folder is not cleaned up here and the caller owns its removal.
            using (TempFileManager tempFileManager = new TempFileManager())
            {
                extractionDirectory = tempFileManager.FilePath;
            }

            // The null file filter extracts every entry in the package.
            unzip.ExtractZip(filePath, extractionDirectory, null);

            return extractionDirectory;
        }

        /// <summary>
        /// Extracts a package read from a stream into a new temporary folder, which the caller
        /// owns; the stream is left open.
        /// </summary>
        public static string Extract(Stream archiveStream)
        {
            string extractionDirectory;
            using (TempFileManager tempFileManager = new TempFileManager())
            {
                extractionDirectory = tempFileManager.FilePath;
            }

            new FastZip().ExtractZip(archiveStream, extractionDirectory, FastZip.Overwrite.Always, null, null, null, true, false);

            return extractionDirectory;
        }

        /// <summary>
        /// Compresses the specified directory path.
        /// </summary>
        /// <param name="directoryPath">The directory path.</param>
        /// <param name="targetZip">The target zip.</param>
        public static void Compress(string directoryPath, string targetZip)
        {
            Compress(directoryPath, File.Create(targetZip), true);
        }

        /// <summary>
        /// Writes the folder's files as a package to the stream, which is closed with the package
        /// only when the package owns it.
        /// </summary>
        public static void Compress(string directoryPath, Stream targetStream, bool isStreamOwner)
        {
            using (ZipOutputStream output = new ZipOutputStream(targetStream) { IsStreamOwner = isStreamOwner })
            {
                // Top-level files go in first, followed by each subfolder recursively, so entries
                // appear in directory-walk order.
                foreach (string file in Directory.GetFiles(directoryPath))
                {
                    WriteFile(file, Path.GetFileName(file), output);
                }

                {
                    // using a scope block so that we can declare folder variable twice. This is to avoid
                    // code duplicates by keeping variable names unique

                    string[] directories = Directory.GetDirectories(directoryPath);
                    foreach (string folder in directories)
                    {
                        // Entry names are relative to directoryPath, so the package root is not a
                        // folder inside the archive.
                        string zipEntryPath = Path.GetFileName(folder);
                        CompressSubFolders(output, folder, zipEntryPath);
                    }

                    // Disposing the stream at the end of the using block is what writes the
                    // archive's central directory; Flush alone does not finish the file.
                    output.Flush();
                }
            }
        }

        /// <summary>
        /// Compresses the sub folders.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="dir">The dir.</param>
        /// <param name="path">The path.</param>
        private static void CompressSubFolders(ZipOutputStream output, string dir, string path)
        {
            string[] files = Directory.GetFiles(dir);
            foreach (string file in files)
            {
                // zip folders and files need to use '/' as directory separator
                string entryName = Path.Combine(path, Path.GetFileName(file));
                // Path.Combine uses '\\' on Windows, but zip entry names need '/'. For example
                // "word\\document.xml" becomes "word/document.xml".
                entryName = entryName.Replace('\\', '/');

                WriteFile(file, entryName, output);
            }

            {
                // using a scope block so that we can declare folder variable twice. This is to avoid
                // code duplicates by keeping variable names unique

                string[] directories = Directory.GetDirectories(dir);
                foreach (string folder in directories)
                {
                    // Subfolder paths keep '\\' here and are only converted when a file entry name
                    // is built, so empty folders produce no entry at all.
                    string zipEntryPath = Path.Combine(path, Path.GetFileName(folder));
                    CompressSubFolders(output, folder, zipEntryPath);
                }
            }
        }

        /// <summary>
        /// Writes the file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="entryName">Name of the entry.</param>
        /// <param name="output">The output.</param>
        private static void WriteFile(string file, string entryName, ZipOutputStream output)
        {
            byte[] bits;
            using (FileStream fileStream = File.OpenRead(file))
            {
                // The whole file is buffered in memory, so very large parts cost their full size
                // in memory.
                bits = new byte[fileStream.Length];
                // A single Read call is relied on to fill the buffer completely.
                fileStream.Read(bits, 0, bits.Length);
            }

            ZipEntry zipEntry = new ZipEntry(entryName)
                {
                    DateTime = File.GetLastWriteTime(file)
                };
            output.PutNextEntry(zipEntry);
            output.Write(bits, 0, bits.Length);
        }
    }
}
