/*
 * Copies every file under the extracted archive into the target folder at the same relative path,
 * creating target subfolders as needed. A file that already exists in the target is left
 * untouched, so anything written there before this runs is kept. CanExecute accepts every
 * configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class CopyRemainingFilesService: IWriterService
    {
        private readonly IFileService _fileService;

        public CopyRemainingFilesService(IFileService fileService)
        {
            _fileService = fileService;
        }

        internal virtual void Execute(string extractedArchivePath, string targetFolderPath)
        {
            var allRemainingFiles = _fileService.GetFiles(extractedArchivePath, true);

            foreach (var remainingFilePath in allRemainingFiles)
            {
                // Builds the relative path by removing the root and then the leading separator:
                // root C:\x and file C:\x\word\a.xml give word\a.xml, which becomes T\word\a.xml
                // under target T. Replace removes the root text wherever it occurs in the path,
                // not only at the start.
                var relativeFilePath = remainingFilePath.Replace(extractedArchivePath, string.Empty)
                    .TrimStart(Path.DirectorySeparatorChar);
                var remainingFileInfo = _fileService.GetFileInfo(remainingFilePath);
                var targetFilePath = Path.Combine(targetFolderPath, relativeFilePath);
                var targetFileFolderPath = Path.GetDirectoryName(targetFilePath);
                var directoryInfo = _fileService.GetDirectoryInfo(targetFileFolderPath);
                if (!directoryInfo.Exists) directoryInfo.Create();
                var fileInfo = _fileService.GetFileInfo(targetFilePath);
                // Only absent target files are copied; an existing one is never overwritten.
                if (!fileInfo.Exists)
                {
                    remainingFileInfo.CopyOver(targetFilePath);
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
