namespace Garletor.Platform.Interfaces.SystemIO
{
    /// <summary>
    /// What is known of one folder.
    /// </summary>
    public interface IDirectoryInfo
    {
        string FullName { get; }

        string Name { get; }

        bool Exists { get; }

        void Create();

        /// <summary>
        /// The files directly in the folder, not in its subfolders.
        /// </summary>
        IFileInfo[] GetFiles();

        IDirectoryInfo[] GetDirectories();
    }
}
