/*
 * Implements IFile by passing each call straight to System.IO. File members are used directly, and
 * FileStream and FileInfo objects are built where needed. Members that return IFileStream or
 * IFileInfo wrap the result in FileStreamWrapper or FileInfoWrapper, while GetFileStream and
 * OpenRead hand back the raw FileStream, and the caller owns and must dispose any stream returned.
 * No argument checks or exception handling are added, so System.IO exceptions reach the caller
 * unchanged.
 */
using System;
using System.IO;
using Garletor.MultiTerm.Desktop.Platform.Interfaces.SystemIO;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.SystemIO
{
    /// <summary>
    /// <see cref="IFile"/> over System.IO.File, so code that depends on IFile does not call the file system directly.
    /// </summary>
    public class FileWrapper : IFile
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public void Delete(string path)
        {
            File.Delete(path);
        }

        public void Copy(string sourceFileName, string targetFileName)
        {
            // File.Copy without the overwrite flag throws if the target file already exists.
            File.Copy(sourceFileName, targetFileName);
        }

        public void Copy(string sourceFileName, string targetFileName, bool overwrite)
        {
            File.Copy(sourceFileName, targetFileName, overwrite);
        }

        public void Move(string sourceFileName, string targetFileName)
        {
            File.Move(sourceFileName, targetFileName);
        }

        public DateTime GetLastWriteTime(string path)
        {
            return File.GetLastWriteTime(path);
        }

        public void WriteAllBytes(string path, byte[] bytes)
        {
            File.WriteAllBytes(path, bytes);
        }

        public byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public void WriteAllText(string path, string contents)
        {
            File.WriteAllText(path, contents);
        }

        public string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        public IFileStream Create(string path)
        {
            return new FileStreamWrapper(File.Create(path));
        }

        /// <summary>
        /// With the defaults, this opens an existing file for reading only, and it throws if the
        /// file is missing.
        /// </summary>
        public IFileStream Open(string path, FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read)
        {
            return new FileStreamWrapper(File.Open(path, mode, access));
        }

        public FileStream GetFileStream(string path)
        {
            // This opens an existing file for both reading and writing, without a wrapper.
            return File.Open(path, FileMode.Open, FileAccess.ReadWrite);
        }

        public FileStream OpenRead(string path)
        {
            return File.OpenRead(path);
        }

        public IFileStream Create(string path, FileMode mode, FileAccess access)
        {
            // Unlike Create(path), which creates or truncates the file, this one uses the mode and
            // access the caller passes in.
            return new FileStreamWrapper(new FileStream(path, mode, access));
        }

        public IFileInfo FileInfo(string path)
        {
            return new FileInfoWrapper(new FileInfo(path));
        }
    }
}
