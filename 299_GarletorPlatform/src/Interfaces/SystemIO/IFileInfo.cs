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
    }
}
