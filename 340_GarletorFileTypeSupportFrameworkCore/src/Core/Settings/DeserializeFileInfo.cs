namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Where a dependency file was written out, and whether that created the file and its folder
    /// (so the caller knows what to clean up).
    /// </summary>
    public class DeserializeFileInfo
    {
        public DeserializeFileInfo(bool isFileCreated, bool isDirectoryCreated, string fullPath)
        {
            IsFileCreated = isFileCreated;
            IsDirectoryCreated = isDirectoryCreated;
            FullPath = fullPath;
        }

        public bool IsFileCreated { get; }

        public bool IsDirectoryCreated { get; }

        public string FullPath { get; }
    }
}
