namespace Garletor.Platform.Interfaces.SystemIO
{
    /// <summary>
    /// What is known of one file.
    /// </summary>
    public interface IFileInfo
    {
        string FullName { get; }

        string Name { get; }

        bool Exists { get; }

        long Length { get; }

        IDirectoryInfo Directory { get; }

        /// <summary>
        /// Reads the file's state again, so that Exists and Length tell of changes made since.
        /// </summary>
        void Refresh();
    }
}
