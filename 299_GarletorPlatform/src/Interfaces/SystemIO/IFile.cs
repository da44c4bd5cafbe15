using System;
using System.IO;
using System.Threading.Tasks;

namespace Garletor.Platform.Interfaces.SystemIO
{
    /// <summary>
    /// File operations behind an interface, so that callers can be tested without a disk.
    /// </summary>
    public interface IFile
    {
        bool Exists(string path);

        void Delete(string path);

        void Copy(string sourceFileName, string targetFileName);

        void Copy(string sourceFileName, string targetFileName, bool overwrite);

        void Move(string sourceFileName, string targetFileName);

        DateTime GetLastWriteTime(string path);

        void WriteAllBytes(string path, byte[] bytes);

        byte[] ReadAllBytes(string path);

        void WriteAllText(string path, string contents);

        string ReadAllText(string path);

        IFileStream Create(string path);

        IFileStream Create(string path, FileMode mode, FileAccess access);

        IFileStream Open(string path, FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read);

        FileStream GetFileStream(string path);

        FileStream OpenRead(string path);

        IFileInfo FileInfo(string path);

        /// <summary>
        /// Writes what is left of <paramref name="target"/> into a new file at <paramref name="location"/>.
        /// </summary>
        Task CopyToAsync(Stream target, string location);

        /// <summary>
        /// The account that owns the file.
        /// </summary>
        string GetOwner(string path);
    }
}
