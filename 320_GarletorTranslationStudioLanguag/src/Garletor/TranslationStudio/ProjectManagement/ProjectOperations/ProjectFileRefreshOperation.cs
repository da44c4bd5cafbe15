/*
 * Runs a file refresh as a project operation. ExecuteAsync takes a service, a project file and a
 * metadata settings manager from the positional args array and passes them, with the project, to
 * the injected files handler. Any exception from the refresh is logged, turned into a cloud error
 * by CloudExceptionParser and returned as a failed boolean result rather than rethrown. IsAllowed
 * admits the operation only when the operation id matches case-insensitively and the specification
 * is satisfied by the project.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchService.Common;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
using System;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class ProjectFileRefreshOperation : IProjectOperation
    {
        private const string OperationId = "ProjectFileRefreshOperation";
        private readonly ILogger _logger;
        private readonly IFilesHandler _filesHandler;

        public ProjectFileRefreshOperation(IProjectOperationSpecification specification, ILoggerFactory loggerFactory, IFilesHandler filesHandler)
        {
            OperationSpecification = specification;
            _logger = loggerFactory.CreateLogger<DownloadTaskFileOperation>();
            _filesHandler = filesHandler;
        }

        #region IProjectOperation Implementation

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            throw new NotImplementedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(
            IProject project,
            string operationId,
            object[] args)
        {
            try
            {
                // The args order is fixed: index 0 is the service, 1 the file and 2 the metadata
                // settings manager. The "as" casts give null for a wrong type instead of throwing.
                // An array shorter than three throws IndexOutOfRangeException, which the catch
                // below turns into a failed result.
                var service = args[0] as IStudioBFFService;
                var sourceFile = args[1] as IProjectFile;
                var sourceFileMetadataSettingsManager = args[2] as IFilesMetadataSettingsManager;
                await _filesHandler.RefreshFileAsync(
                    project,
                    service,
                    sourceFile,
                    sourceFileMetadataSettingsManager).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, exception.Message);

                var cloudExceptionParser = new CloudExceptionParser(_logger);
                var cloudError = cloudExceptionParser.GetError(exception);
                // On failure the parsed cloud error goes in Result so callers can show it; the
                // success path returns true with no payload.
                return new ProjectOperationResults.SimpleBooleanProjectOperationResult
                {
                    IsSuccesful = false,
                    Result = cloudError
                };
            }

            return new ProjectOperationResults.SimpleBooleanProjectOperationResult(true);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            // For example "projectfilerefreshoperation" matches. Because of the short-circuit &&,
            // the specification is checked only after the id matches.
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) &&
                   OperationSpecification.IsSatisfiedBy(project);
        }

        #endregion

        public override int GetHashCode()
        {
            return 63048659;
        }
    }
}
