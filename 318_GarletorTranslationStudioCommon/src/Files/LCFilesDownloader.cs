/*
 * Downloads a project file's latest revision by its revision guid and writes it to the file's
 * local path, unless a file already exists there. Failures return false instead of throwing: a
 * missing directory raises a path-length notification, and any other exception is logged.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.LanguageCloud;

namespace Garletor.TranslationStudio.Common.Files
{
    /// <summary>
    /// Class to download a reference file regardless of the originating file.
    /// </summary>
    public class LCFilesDownloader
    {
        private readonly IDownloadFileOperationNotifier _downloadFileOperationNotifier;
        private readonly IFile _fileWrapper;

        public LCFilesDownloader(IDownloadFileOperationNotifier downloadFileOperationNotifier, IFile fileWrapper)
        {
            _downloadFileOperationNotifier = downloadFileOperationNotifier;
            _fileWrapper = fileWrapper;
        }

        /// <summary>
        /// Downloads a Reference file from BFF to a Project.
        /// </summary>
        public async Task<bool> DownloadReferenceFileAsync(IProjectFile file, IStudioBFFService bffService, ILogger log)
        {
            try
            {
                var localFileInfo = new FileInfo(file.LocalFilePath);
                // An existing local copy counts as success and is neither checked nor overwritten.
                if (localFileInfo.Exists)
                {
                    return true;
                }
                // A file that is not a language file gives null here, and the resulting exception
                // falls to the general catch and returns false.
                var content = await bffService.DownloadFileAsync((file as ILanguageFile).LatestRevision.Guid.ToString()).ConfigureAwait(false);
                SaveFile(file, localFileInfo, content);
                return true;
            }
            catch (DirectoryNotFoundException)
            {
                _downloadFileOperationNotifier.ShowWindowsExceedsMaxPathLengthNotification(file.Project, file.Guid, file.Filename);
                return false;
            }
            catch (Exception e)
            {
                log.LogError(e, "An exception occured ");
                return false;
            }
        }

        protected virtual void SaveFile(IProjectFile file, FileInfo fileInfo, byte[] fileContent)
        {
            fileInfo.Directory.Create();
            _fileWrapper.WriteAllBytes(fileInfo.FullName, fileContent);
            // Refresh is needed because the FileInfo cached its state when Exists was read before
            // the write; without it Length would not reflect the new file.
            fileInfo.Refresh();
            file.UpdateFileSize(fileInfo.Length);
        }
    }
}
