using System;
using System.IO;

namespace Garletor.FileTypeSupport.Framework
{
    /// <summary>
    /// A temporary file path in a folder of its own under the temporary files root. Disposing deletes the file
    /// and its folder, unless <see cref="CancelDelete"/> is set.
    /// </summary>
    public class TempFileManager : IDisposable
    {
        private readonly string _folder;
        private bool _disposed;

        /// <summary>
        /// A path with a random file name.
        /// </summary>
        public TempFileManager() : this(Path.GetRandomFileName())
        {
        }

        /// <summary>
        /// A path with the file name given. A rooted path is taken as it is (and only the file is deleted).
        /// </summary>
        public TempFileManager(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if (Path.IsPathRooted(fileName))
            {
                FilePath = fileName;
                return;
            }
            _folder = Path.Combine(TempFilesRoot, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            FilePath = Path.Combine(_folder, fileName);
        }

        /// <summary>
        /// The folder the temporary folders are made in.
        /// </summary>
        public static string TempFilesRoot => Path.Combine(Path.GetTempPath(), "Garletor", "FileTypeSupport");

        public string FilePath { get; }

        /// <summary>
        /// Set to keep the file when this is disposed.
        /// </summary>
        public bool CancelDelete { get; set; }

        /// <summary>
        /// The size of the file, or 0 when there is none.
        /// </summary>
        public long GetFileSize()
        {
            var info = new FileInfo(FilePath);
            return info.Exists ? info.Length : 0;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (CancelDelete)
            {
                return;
            }
            try
            {
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
                if (_folder != null && Directory.Exists(_folder))
                {
                    Directory.Delete(_folder, true);
                }
            }
            catch (IOException)
            {
                // A file still in use is left for AutoDeleteNonLockedFiles.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Deletes the temporary folders left behind, except those with files still in use.
        /// </summary>
        public static void AutoDeleteNonLockedFiles()
        {
            if (!Directory.Exists(TempFilesRoot))
            {
                return;
            }
            foreach (var folder in Directory.GetDirectories(TempFilesRoot))
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
