using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;
using System;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.Common.Files
{
    /// <summary>
    /// Makes sure a project file's reference content exists on local disk. If the file is missing,
    /// it downloads the content for the file's latest revision and writes it to disk.
    /// DownloadReferenceFileAsync returns true when the file was already present or was saved. On
    /// any exception it logs and returns false, so callers see no exceptions.
    /// </summary>
    internal class CloudReferenceFilesHandler : ICloudReferenceFilesHandler
    {

        private readonly IFile _fileWrapper;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly ILogger<CloudReferenceFilesHandler> _logger;
        public CloudReferenceFilesHandler(IFile fileWrapper, IApiClientBuilder apiClientBuilder, ILogger<CloudReferenceFilesHandler> logger)
        {
            _fileWrapper = fileWrapper;
            _apiClientBuilder = apiClientBuilder;
            _logger = logger;
        }

        public async Task<bool> DownloadReferenceFileAsync(IProjectFile file)
        {

            try
            {
                // The client is built for the project's account before the local check, so it is
                // built even when no download follows.
                var client = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, global::Garletor.ApiClientSdk.StudioBFF.StudioBFFService>(file.Project.AccountId);

                var fileInfo = _fileWrapper.FileInfo(file.LocalFilePath);

                if (fileInfo.Exists)
                {
                    return true;
                }
                // The `as` cast yields null for a file that is not an ILanguageFile; the resulting
                // exception is caught below and gives false.
                var fileContent = await client.DownloadFileAsync(((file as ILanguageFile)).LatestRevision.Guid.ToString()).ConfigureAwait(false);

                SaveFile(file, fileInfo, fileContent);

                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "An exception occured ");
                return false;
            }
        }

        private void SaveFile(IProjectFile file, IFileInfo fileInfo, byte[] fileContent)
        {

            // Refresh comes after the write so that the length passed to UpdateFileSize reflects
            // the bytes just written rather than earlier file state.
            fileInfo.Directory.Create();
            _fileWrapper.WriteAllBytes(fileInfo.FullName, fileContent);
            fileInfo.Refresh();

            file.UpdateFileSize(fileInfo.Length);
        }
    }
}
