/*
 * Refreshes one project file from the cloud. It fetches the file's BCM document and metadata,
 * converts the document to SDLXLIFF through the converter, and then stores the metadata, with a
 * checksum of the resulting local file, through the metadata settings manager. Any failure is
 * logged and returned as an unsuccessful result holding the parsed cloud error.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class ProjectFileRefreshOperation : IProjectOperation
    {
        private const string OperationId = "ProjectFileRefreshOperation";

        private readonly ILogger _logger;
        private readonly IBcmConverter _bcmConverter;
        private readonly ICyclicRedundacyChecker _cyclicRedundacyChecker;

        public ProjectFileRefreshOperation(IProjectOperationSpecification specification, ILoggerFactory loggerFactory,
            IBcmConverter bcmConverter, ICyclicRedundacyChecker cyclicRedundacyChecker)
        {
            OperationSpecification = specification;
            // Log entries are written under the DownloadTaskFileOperation category.
            _logger = loggerFactory.CreateLogger<DownloadTaskFileOperation>();
            _bcmConverter = bcmConverter;
            _cyclicRedundacyChecker = cyclicRedundacyChecker;
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            try
            {
                // Arguments are not validated. A missing or wrongly typed entry shows up as an
                // exception inside the try and is returned as a failed result.
                var bffService = args[0] as IStudioBFFService;
                var projectFile = args[1] as IProjectFile;
                var filesMetadataSettingsManager = args[2] as IFilesMetadataSettingsManager;

                var bcmData = await bffService
                    .GetBcmDocumentAsync(project.Guid.ToString(),
                        projectFile.Guid.ToString()).ConfigureAwait(false);

                var bcmMetaData = await bffService.GetBcmDocumentsMetaDataAsync(
                    project.Guid.ToString(), new[] { projectFile.Guid.ToString() });

                var fileMetadata = bcmMetaData.Items.FirstOrDefault();
                // The file must be a LanguageFile. Otherwise the as cast gives null, and reading
                // SourceLanguageFile throws into the catch.
                var sourceFile = (projectFile as LanguageFile).SourceLanguageFile;
                // Must finish before the checksum below, because the checksum is read from the
                // local file that the conversion produces.
                await _bcmConverter.ConvertToSdlxliff(bcmData, projectFile, bffService, sourceFile).ConfigureAwait(false);

                // Derives the metadata path by swapping the extension; for example,
                // C:\p\de\a.sdlxliff becomes C:\p\de\a.bcm.
                var fileMetadataPath = Path.ChangeExtension(projectFile.LocalFilePath, "bcm");
                // The stored CRC is taken from the converted target file. The
                // first metadata item is assumed to exist.
                filesMetadataSettingsManager.SetFileMetadata(projectFile.Guid,
                    fileMetadata.Version,
                    fileMetadata.Origin,
                    fileMetadata.TimeStamp,
                    _cyclicRedundacyChecker.GetFileCRC(projectFile.LocalFilePath), fileMetadataPath);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                var cloudExceptionParser = new CloudExceptionParser(_logger);
                // CloudExceptionParser turns the raw exception into the error object returned in
                // Result.
                var cloudException = cloudExceptionParser.GetError(ex);
                return new SimpleBooleanProjectOperationResult() { IsSuccesful = false, Result = cloudException };
            }

            return new SimpleBooleanProjectOperationResult(true);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase)
                && OperationSpecification.IsSatisfiedBy(project);
        }

        public override int GetHashCode()
        {
            // Returns a fixed value, so every instance has the same hash code.
            return 63048659;
        }
    }
}
