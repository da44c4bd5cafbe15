/*
 * Adapts the IFile interface to the static System.IO File API and FileStream constructors, with
 * each member forwarding its arguments unchanged and holding no state between calls. Methods that
 * return IFileStream wrap the opened .NET stream in FileStreamWrapper, while GetFileStream and
 * OpenRead return the raw FileStream. Every opened stream belongs to the caller, who must dispose
 * it to release the file handle.
 */
namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
    using System;
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Threading.Tasks;
    using System.Diagnostics.CodeAnalysis;

    using Garletor.Platform.Interfaces.SystemIO;

    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    public class FileWrapper : IFile
    {
        #region IFile Members
        /// <inheritdoc />
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        /// <inheritdoc />
        public void Delete(string path)
        {
            File.Delete(path);
        }

        /// <inheritdoc />
        public void Copy(string sourceFileName, string targetFileName)
        {
            // With overwrite left false, File.Copy throws IOException if targetFileName already
            // exists.
            File.Copy(sourceFileName, targetFileName);
        }

        /// <inheritdoc />
        public void Copy(string sourceFileName, string targetFileName, bool overwrite)
        {
            File.Copy(sourceFileName, targetFileName, overwrite);
        }

        /// <inheritdoc />
        public void Move(string sourceFileName, string targetFileName)
        {
            // File.Move throws IOException if targetFileName already exists, so callers must
            // delete or rename it first.
            File.Move(sourceFileName, targetFileName);
        }

        /// <inheritdoc />
        public DateTime GetLastWriteTime(string path)
        {
            return File.GetLastWriteTime(path);
        }

        /// <inheritdoc />
        public void WriteAllBytes(string path, byte[] bytes)
        {
            File.WriteAllBytes(path, bytes);
        }

        /// <inheritdoc />
        public byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <inheritdoc />
        public void WriteAllText(string path, string contents)
        {
            File.WriteAllText(path, contents);
        }

        /// <inheritdoc />
        public string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        /// <inheritdoc />
        public IFileStream Create(string path)
        {
            // File.Create truncates an existing file or creates a new one, and the stream is
            // opened for reading and writing.
            return new FileStreamWrapper(File.Create(path));
        }

        /// <inheritdoc />
        public IFileStream Create(string path, FileMode mode, FileAccess access)
        {
            // Unlike the single-argument Create, the caller chooses mode and access here, so for
            // example FileMode.Open throws FileNotFoundException when the file is absent.
            return new FileStreamWrapper(new FileStream(path, mode, access));
        }

        /// <inheritdoc />
        public IFileStream Open(string path, FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read)
        {
            return new FileStreamWrapper(File.Open(path, mode, access));
        }

        /// <inheritdoc />
        public FileStream GetFileStream(string path)
        {
            // With no access argument, FileStream opens with read/write access for this mode, so
            // this fails on a read-only file where OpenRead would succeed.
            return new FileStream(path, FileMode.Open);
        }

        /// <inheritdoc />
        public FileStream OpenRead(string path)
        {
            return File.OpenRead(path);
        }

        /// <inheritdoc />
        public IFileInfo FileInfo(string path)
        {
            return new FileInfoWrapper(new System.IO.FileInfo(path));
        }

        /// <inheritdoc />
        public async Task CopyToAsync(Stream target, string location)
        {
            // FileMode.Create replaces any existing file at location. The stream named target is
            // the one read from, starting at its current position.
            using (var stream = new FileStream(location, FileMode.Create, FileAccess.Write))
            {
                await target.CopyToAsync(stream);
            }
        }

        /// <summary>
        /// Gets the owner of a file path
        /// </summary>
        /// <param name="path">The path for retrieving owner</param>
        public string GetOwner(string path)
        {
            // This reads the Windows access control list of the file, so it needs permission to
            // read its security descriptor.
            FileSecurity fileSecurity = File.GetAccessControl(path);
            IdentityReference identityReference = fileSecurity.GetOwner(typeof(NTAccount));
            return identityReference.Value;
        }

        #endregion
    }
}
