/*
 * Copies the files of an extracted archive folder into a target folder, keeping each file's path
 * relative to the extracted folder. It creates missing target directories and leaves files already
 * present at the target untouched. All file system access goes through the injected IFileService.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive
{
    internal class ArchiveContentCopier
    {
        private readonly IFileService _fileService;

        public ArchiveContentCopier(IFileService fileService)
        {
            _fileService = fileService;
        }

        internal virtual void Execute(string extractedArchivePath, string targetFolderPath)
        {
            var folderAndPaths = _fileService.GetFiles(extractedArchivePath, true);

            foreach (var path in folderAndPaths)
            {
                // For extractedArchivePath C:\a and file C:\a\word\x.xml this gives word\x.xml.
                // The leading separator is trimmed because Path.Combine would otherwise treat the
                // path as rooted and drop targetFolderPath.
                var relativeFilePath = path
                    .Replace(extractedArchivePath, string.Empty)
                    .TrimStart(Path.DirectorySeparatorChar);

                var sourceFileInfo = _fileService
                    .GetFileInfo(path);

                var targetFilePath = Path.Combine(targetFolderPath, relativeFilePath);
                var targetDirectoryPath = Path.GetDirectoryName(targetFilePath);
                var targetDirectoryInfo = _fileService.GetDirectoryInfo(targetDirectoryPath);
                if (!targetDirectoryInfo.Exists)
                {
                    targetDirectoryInfo.Create();
                }

                var targetFileInfo = _fileService.GetFileInfo(targetFilePath);
                // A file that already exists at the target is kept, so earlier writes into the
                // target folder are not replaced.
                if (!targetFileInfo.Exists)
                {
                    sourceFileInfo.CopyOver(targetFilePath);
                }
            }
        }
    }
}
