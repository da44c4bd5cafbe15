using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Progress of a conversion of several files: which file, and how far in it and in all.
    /// </summary>
    public class BatchProgressEventArgs : EventArgs
    {
        public BatchProgressEventArgs(string filePath, int fileNumber, int totalFiles, byte filePercentComplete)
        {
            FilePath = filePath;
            FileNumber = fileNumber;
            TotalFiles = totalFiles;
            FilePercentComplete = filePercentComplete;
        }

        public string FilePath { get; }

        public int FileNumber { get; }

        public int TotalFiles { get; }

        public byte FilePercentComplete { get; }

        /// <summary>
        /// How far the whole conversion is, in percent.
        /// </summary>
        public byte TotalPercentComplete => TotalFiles <= 0 ? (byte)100 : (byte)Math.Min(100, ((FileNumber - 1) * 100 + FilePercentComplete) / TotalFiles);

        /// <summary>
        /// Set to true to stop the conversion.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
