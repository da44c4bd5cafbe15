/*
 * Adapts the IPath interface to System.IO.Path and Environment.GetFolderPath, forwarding each call
 * unchanged and keeping no state. GetPrintableInvalidFileNameChars is the exception, returning a
 * fixed character set instead of asking the framework. The last three members map storage scopes
 * to the roaming per-user, local per-user and machine-wide application data folders.
 */
namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
    using System;
    using System.IO;

    using Garletor.Platform.Interfaces.SystemIO;
    using System.Diagnostics.CodeAnalysis;

    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    public class PathWrapper : IPath
    {
        #region IPath Members

        /// <inheritdoc />
        public string ChangeExtension(string originalPath, string newExtension)
        {
            // A null newExtension removes the extension, so ("a\b.txt", null) gives "a\b", while
            // ".log" gives "a\b.log".
            return Path.ChangeExtension(originalPath, newExtension);
        }

        /// <inheritdoc />
        public string GetFileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <inheritdoc />
        public string Combine(string path1, string path2)
        {
            // If path2 is rooted, Path.Combine discards path1, so ("C:\data", "D:\x") returns
            // "D:\x".
            return Path.Combine(path1, path2);
        }

        /// <inheritdoc />
        public char[] GetInvalidFileNameChars()
        {
            return Path.GetInvalidFileNameChars();
        }

        /// <inheritdoc />
        public char[] GetPrintableInvalidFileNameChars()
        {
            // These nine visible characters suit error messages, whereas GetInvalidFileNameChars
            // also lists control characters. A new array is built on each call, so a caller can
            // change it without affecting others.
            return  new[] { '<','>', '\\','|', '/', ':', '*', '?', '"' };
        }

        /// <inheritdoc />
        public char[] GetInvalidPathChars()
        {
            return Path.GetInvalidPathChars();
        }

        /// <inheritdoc />
        public string GetDirectoryName(string path)
        {
            // Returns null when path is a root such as "C:\".
            return Path.GetDirectoryName(path);
        }

        /// <inheritdoc />
        public string GetRandomFileName()
        {
            // Only builds a random name and creates no file on disk.
            return Path.GetRandomFileName();
        }

        /// <inheritdoc />
        public string GetTempPath()
        {
            return Path.GetTempPath();
        }

        /// <inheritdoc />
        public string GetFullPath(string path)
        {
            return Path.GetFullPath(path);
        }

        /// <inheritdoc />
        public string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        /// <inheritdoc />
        public string GetExtension(string path)
        {
            return Path.GetExtension(path);
        }

        /// <inheritdoc />
        public string AllDomainComputersPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        /// <inheritdoc />
        public string LocalPCCurrentUserOnlyPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }

        /// <inheritdoc />
        public string LocalPCAllUsersPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        #endregion
    }
}
