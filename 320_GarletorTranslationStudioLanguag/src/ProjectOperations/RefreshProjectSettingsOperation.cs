/*
 * Refreshes a cloud project's settings and file types from StudioBFF and writes them into the
 * local studio project. Every collaborator arrives positionally in args rather than through the
 * constructor: the BFF service, the project integrator and the cloud exception parser at indexes 0
 * to 2, then the settings array, the source language tag and the target language tags at 3 to 5. A
 * missing collaborator yields a failed result carrying an explanatory exception. Errors from the
 * fetch or the update yield a bare failed result, preceded by a notification when the error is a
 * recognised cloud error.
 */
using System;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class RefreshProjectSettingsOperation : IProjectOperation
    {
        private const string OperationId = "RefreshProjectSettingsOperation";
        private readonly IDownloadProjectNotifier _downloadProjectNotifier;
        public IProjectOperationSpecification OperationSpecification { get; set; }

        public RefreshProjectSettingsOperation(IProjectOperationSpecification specification, IDownloadProjectNotifier downloadProjectNotifier)
        {
            OperationSpecification = specification;
            _downloadProjectNotifier = downloadProjectNotifier;
        }

        /// <summary>
        /// Runs the asynchronous operation and waits for its result.
        /// </summary>
        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            return Task.Run(() => ExecuteAsync(project, operationId, args)).GetAwaiter().GetResult();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // Only a null array is rejected up front; the following checks read args[0] to args[5]
            // outside the try, so callers must pass at least six entries.
            if(args == null)
            {
                throw new ArgumentNullException(StringResources.UploadOperationArgumentError);
            }

            if(!(args[0] is IStudioBFFService studioBffService))
            {
                return new SimpleBooleanProjectOperationResult(false)
                {
                    Result = new Exception(StringResources.RefreshProjectSettings_NoStudioBffService)
                };
            }

            if(!(args[1] is ILanguageCloudProjectIntegrator languageCloudProjectIntegrator))
            {
                return new SimpleBooleanProjectOperationResult(false)
                {
                    Result = new Exception(StringResources.RefreshProjectSettings_NoLanguageCloudProjectIntegrator)
                };
            }

            if(!(args[2] is ICloudExceptionParser cloudExceptionParser))
            {
                return new SimpleBooleanProjectOperationResult(false)
                {
                    Result = new Exception(StringResources.RefreshProjectSettings_NoCloudExceptionParser)
                };
            }

            // These three use as, so a missing or wrongly typed value becomes null and is passed
            // on to the request instead of failing the operation.
            var settings = args[3] as string[];
            var sourceLanguageIetfTag = args[4] as string;
            var targetLanguageIetfTags = args[5] as string[];

            try
            {
                string projectGuid = project.Guid.ToString();
                // The fetched settings are applied only after the call succeeds, so a failed fetch
                // leaves the local project untouched.
                var result = await studioBffService.GetSettingsAndFileTypesAsync(projectGuid, settings, sourceLanguageIetfTag, targetLanguageIetfTags).ConfigureAwait(false);
                languageCloudProjectIntegrator.UpdateStudioProjectSettings(projectGuid, result);

            }
            catch (Exception e) {
                var cloudError = cloudExceptionParser.GetError(e);
                if (cloudError != null)
                {
                    var languageCloudExceptionMessage = LanguageCloudExceptionMessageFormatter.GetMessage(cloudError, StringResources.LCProject_CloudExceptionMessageContext, project.Name);
                    _downloadProjectNotifier.ShowCloudErrorNotification(project.Guid, project.Guid, languageCloudExceptionMessage);
                }


                // Any exception ends as false with no Result, whether or not it was a cloud error;
                // only cloud errors also notify the user.
                return new SimpleBooleanProjectOperationResult(false);
            }
            return new SimpleBooleanProjectOperationResult(true);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) && OperationSpecification.IsSatisfiedBy(project);
        }
    }
}
