/*
 * Uploads the migration package file through the BFF service as one step in a chain of handlers.
 * The returned file id is stored on the request data for later handlers, and then the request is
 * passed on. Upload errors are logged and rethrown, so the chain stops here.
 */
using System;
using System.IO;

using Microsoft.Extensions.Logging;

using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;

using Garletor.Desktop.Platform.ChainOfResponsability;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers
{
    public class UploadCloudPackageHandler : Handler<MigrateToCloudRequestData>
    {
        private readonly ILogger _logger;
        private readonly IStudioBFFService _studioBFFService;

        public UploadCloudPackageHandler(ILogger logger,
            IStudioBFFService studioBFFService)
        {
            _logger = logger;
            _studioBFFService = studioBFFService;
        }

        public override void Handle(MigrateToCloudRequestData migrateToCloudRequestData)
        {
            try
            {
                // Opens the package read-only. GetFileStream is virtual, so a subclass can supply
                // a different stream.
                var fileStream = GetFileStream(migrateToCloudRequestData.PackagePath);
                // Blocks until the upload finishes. The uploaded file is named after the package
                // path's file name.
                FileUploadResponseModel fileUploadResponseModel = _studioBFFService.UploadFileAsync(fileStream, 
                    Path.GetFileName(migrateToCloudRequestData.PackagePath)).ConfigureAwait(false).GetAwaiter().GetResult();
                migrateToCloudRequestData.FmsPackageId = fileUploadResponseModel.FileId;
            }
            catch (Exception exception)
            {
                // Logged and rethrown, so FmsPackageId stays unset and base.Handle is not reached.
                _logger.LogError(exception, exception.Message);
                throw;
            }

            base.Handle(migrateToCloudRequestData);
        }

        protected virtual Stream GetFileStream(string packagePath)
        {
            return new FileStream(packagePath, FileMode.Open, FileAccess.Read);
        }
    }
}
