namespace Garletor.MultiTerm.Desktop.Platform.Interfaces.SystemIO
{
    /// <summary>
    /// What is known of one file: its names, whether it exists and its length.
    /// </summary>
    public interface IFileInfo
    {
        bool Exists { get; }

        string Name { get; }

        string FullName { get; }

        string Extension { get; }

        long Length { get; }
    }
}
