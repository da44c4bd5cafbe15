using System;
using System.IO;

namespace Garletor.FileTypeSupport.Framework
{
    /// <summary>
    /// The creation and last write times of a file, taken before the file is written again and given to the file
    /// written in its place.
    /// </summary>
    public class FileDateInfo
    {
        public FileDateInfo(string filePath)
        {
            CreationTimeUtc = File.GetCreationTimeUtc(filePath);
            LastWriteTimeUtc = File.GetLastWriteTimeUtc(filePath);
        }

        public DateTime CreationTimeUtc { get; }

        public DateTime LastWriteTimeUtc { get; }

        public void ApplyToFile(string filePath)
        {
            File.SetCreationTimeUtc(filePath, CreationTimeUtc);
            File.SetLastWriteTimeUtc(filePath, LastWriteTimeUtc);
        }
    }
}
