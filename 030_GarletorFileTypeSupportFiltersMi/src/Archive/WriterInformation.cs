/*
 * Holds the extracted archive folder and the target archive folder, both set once in the
 * constructor and read-only afterwards.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive
{
    internal class WriterInformation
    {
        /// <summary>
        /// Virtual, so a subclass can supply a different path.
        /// </summary>
        public virtual string ExtractedArchivePath { get; private set; }
        public string TargetArchiveFolderPath { get; private set; }

        public WriterInformation(string extractedArchivePath, string targetArchiveFolderPath)
        {
            ExtractedArchivePath = extractedArchivePath;
            TargetArchiveFolderPath = targetArchiveFolderPath;
        }
    }
}
