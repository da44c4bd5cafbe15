namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
    using System;

    /// <summary>
    /// Defines the behaviours required by instances used to abstract the concept of files.
    /// </summary>
    internal interface IFileInfo
    {
        #region interface properties

        /// <summary>
        /// Gets a value indicating whether the file can be found or not.
        /// </summary>
        bool Exists { get; }

        /// <summary>
        /// Gets the size of the file.
        /// </summary>
        long Length { get; }

        /// <summary>
        /// Gets the last modified date of the file.
        /// </summary>
        DateTime LastWriteTimeUtc { get; }

        #endregion

        #region interface methods

        /// <summary>
        /// Copies the file over to the given path.
        /// </summary>
        /// <param name="destinationPath">The target path.</param>
        void CopyOver(string destinationPath);

        #endregion
    }
}
