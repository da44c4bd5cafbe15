namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
    /// <summary>
    /// Defines the behaviours required by instances used to abstract the concept of directories.
    /// </summary>
    internal interface IDirectoryInfo
    {
        /// <summary>
        /// Gets a value indicating whether the directory can be found or not.
        /// </summary>
        bool Exists { get; }

        /// <summary>
        /// Creates a new directory.
        /// </summary>
        void Create();

        /// <summary>
        /// Deletes the directory.
        /// </summary>
        void Delete();
    }
}
