using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
    /// <summary>
    /// Provides common file handling operations. Wraps concrete System.IO.File methods
    /// </summary>
    public class FileSystemService : IFileSystemService
    {
        /// <summary>
        /// This is the stream buffer size in bytes for both reading and writing: 102400 = 100 ×
        /// 1024, which is 100 KiB.
        /// </summary>
        private const int BufferSize = 102400;
        /// <summary>
        /// Indicates whether the specified file exists.
        /// </summary>
        /// <param name="filePath">Absolute path to a source file.</param>
        /// <returns>Whether the specified file exists.</returns>
        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <summary>
        /// Returns the file info for the file.
        /// </summary>
        /// <param name="inputFilePath">The path to the file.</param>
        /// <returns>the FileInfo object for the file.</returns>
        public FileInfo GetFileInfo(string inputFilePath)
        {
            return new FileInfo(inputFilePath);
        }

        /// <summary>
        /// Reads the specified file using a StreamReader.
        /// </summary>
        /// <param name="filePath">Absolute path to a source file.</param>
        public StreamReader PrepareReader(string filePath)
        {
            // UTF-8 is only the assumed encoding. Because detectEncodingFromByteOrderMarks is
            // true, a UTF-16 or UTF-32 byte order mark at the start of the file overrides it.
            return new StreamReader(filePath, Encoding.UTF8, true, BufferSize);
        }

        /// <summary>
        /// Prepare to write to the specified file.
        /// </summary>
        /// <param name="filePath">Absolute path to a target file.</param>
        /// <param name="shouldWriteUtf8Bom">If writer must write UTF8 BOMs.</param>
        public TextWriter PrepareWriter(string filePath, bool shouldWriteUtf8Bom)
        {
            // Passing false for append means an existing file is overwritten, not extended.
            // UTF8Encoding writes a byte order mark only when shouldWriteUtf8Bom is true.
            return new StreamWriter(filePath, false, new UTF8Encoding(shouldWriteUtf8Bom), BufferSize);
        }

    }
}
