/*
 * Refreshes a local project from its cloud copy. ExecuteAsync fetches the project through a BFF
 * client for the project's account, then builds a template builder, a project builder and an
 * integrator that share one ProjectsProvider, and lets the integrator update the local project
 * before showing notifications for tasks in error. Any exception becomes a false result, and a
 * cloud error notification is shown only when the parser recognizes the error. IsAllowed gates the
 * operation, and the synchronous Execute throws, so callers must use ExecuteAsync.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Desktop.Platform.Services;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Builders;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.LanguageCloud.Services;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class RefreshProjectOperation : ProjectOperationBase, IProjectOperation
    {
        /// <summary>
        /// Compared case-insensitively in IsAllowed, so "refreshprojectoperation" also matches.
        /// </summary>
        private const string OperationId = "RefreshProjectOperation";
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IApiContext _apiContext;
        private readonly IServiceContext _serviceContext;
        private readonly ICloudExceptionParser _cloudExceptionParser;
        private readonly ITelemetryService _telemetryService;
        private readonly ILanguageCloudService _languageCloudService;


        public RefreshProjectOperation(IProjectOperationSpecification specification,
            IApiClientBuilder apiClientBuilder,
            IApiContext apiContext,
            IServiceContext serviceContext,
            IEventAggregator eventAggregator,
            ILanguageCloudUriHelper languageCloudUriHelper,
            ICloudExceptionParser cloudExceptionParser,
            ITelemetryService telemetryService,
            ILanguageCloudService languageCloudService) : base(
            specification, eventAggregator, languageCloudUriHelper, languageCloudService)
        {
            _apiClientBuilder = apiClientBuilder;
            _apiContext = apiContext;
            _serviceContext = serviceContext;
            _cloudExceptionParser = cloudExceptionParser;
            _telemetryService = telemetryService;
            _languageCloudService = languageCloudService;
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Only the asynchronous path is implemented; every call here throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            try
            {
                // The client is built for the project's own account, so the request goes to the
                // tenant that owns the project rather than to a default account.
                var studioBffService = GetStudioBffService(project.AccountId);
                var studioProject =
                    await studioBffService.GetProjectAsync(project.Guid.ToString()).ConfigureAwait(false);

                // The returned bool is ignored; the ProjectsProvider of the resolved service is
                // shared by all three builders below.
                _serviceContext.TryGetService<IProjectManagementService>(out var projectManagementService);

                // Wiring order matters: the template builder feeds the project builder, and the
                // integrator uses that project builder.
                var templateBuilder = new LanguageCloudProjectTemplateBuilder(projectManagementService.ProjectsProvider, new FileWrapper());
                var projectBuilder = new LanguageCloudProjectBuilder(projectManagementService.ProjectsProvider,
                    _telemetryService, GlobalServices.UserSettingsService,
                    LogProvider.GetLoggerFactory().CreateLogger<LanguageCloudProjectBuilder>(), templateBuilder, _languageCloudService);
                var integrator =
                    new LanguageCloudProjectIntegrator(projectManagementService.ProjectsProvider, projectBuilder);
                
                // Applies the fetched cloud state to the local project; an exception here skips
                // the notifications below and yields a false result.
                integrator.UpdateStudioProject(studioProject);

                _notifier.ShowErrorTypeTasksNotifications(studioProject);

            }
            catch (Exception ex)
            {
                // A null error means the exception was not recognized as a cloud error, so no
                // notification is shown, but the operation still reports failure.
                var error = _cloudExceptionParser.GetError(ex);
                if (error != null)
                {
                    var exceptionMessage = LanguageCloudExceptionMessageFormatter.GetMessage(error,
                        StringResources.LCProject_CloudExceptionMessageContext, project.Name);
                    _notifier.ShowCloudErrorNotification(project.Guid, exceptionMessage);
                }
                return new SimpleBooleanProjectOperationResult(false);
            }
            return new SimpleBooleanProjectOperationResult(true);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            // All three conditions must hold, and they short-circuit left to right, so the
            // specification is checked only after the id matches and an account is logged in.
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) && _apiContext.HasAccountLoggedIn && OperationSpecification.IsSatisfiedBy(project);
        }

        /// <summary>
        /// Virtual, so a derived class can supply a different client.
        /// </summary>
        protected virtual IStudioBFFService GetStudioBffService(string accountId)
        {
            // Combines the API context with the given account id so the client targets that
            // tenant.
            return _apiClientBuilder.Build<StudioBFFService>(
                AuthorizationHandler.MachineTranslationOnly,
                new MultiTenantInfo(_apiContext, accountId));
        }
    }
}
