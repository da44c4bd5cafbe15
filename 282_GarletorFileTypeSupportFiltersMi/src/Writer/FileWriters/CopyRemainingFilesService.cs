/*
 * Copies each file under the extracted archive folder into the target folder at the same relative
 * path, creating subfolders as needed, and leaves any file already present in the target
 * unchanged. As a writer service it reports it can always run and takes both paths from its
 * configuration.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters
{
    internal class CopyRemainingFilesService : IWriterService
    {
        private readonly IFileService _fileService;

        public CopyRemainingFilesService(IFileService fileService)
        {
            _fileService = fileService;
        }

        internal virtual void Execute(string extractedArchivePath, string targetFolderPath)
        {
            IList<string> allExtractedFiles = _fileService.GetFiles(extractedArchivePath);

            // NOTE: Any extracted files should be copied so that the archive is intact
            foreach (string extractedFile in allExtractedFiles)
            {
                // The relative path is the file path with the archive path removed and leading
                // backslashes trimmed, so "C:\x\word\document.xml" under "C:\x" gives
                // "word\document.xml".
                string relativePathOfFileInTheArchive = extractedFile.Replace(extractedArchivePath, string.Empty).TrimStart(new[] { '\\' });

                IFileInfo extractedFileInfo = _fileService.GetFileInfo(extractedFile);

                string filePath = Path.Combine(targetFolderPath, relativePathOfFileInTheArchive);
                string directoryPath = Path.GetDirectoryName(filePath);

                IDirectoryInfo archiveSubDirectory = _fileService.GetDirectoryInfo(directoryPath);
                if (!archiveSubDirectory.Exists)
                {
                    archiveSubDirectory.Create();
                }

                IFileInfo archiveFile = _fileService.GetFileInfo(filePath);
                // Only missing files are copied; an existing target file is never overwritten
                // here.
                if (!archiveFile.Exists)
                {
                    extractedFileInfo.CopyOver(filePath);
                }
            }
        }

        public virtual bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return true;
        }

        public virtual void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            Execute(configuration.ExtractedArchivePath, configuration.TargetFolderPath);
        }
    }
}
