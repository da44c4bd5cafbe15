/*
 * Refreshes a cloud project in the desktop studio. It downloads the project through a multi-tenant
 * StudioBFF client for the project's account. It then queues the local project update and a
 * refreshed event on the UI dispatcher, and shows notifications for tasks in an error state.
 * IsAllowed gates the operation on the operation id, a logged-in account and the specification
 * passed to the constructor. Failures are sorted by the cloud exception parser: a not-found code
 * hands the project to the deleted-project service, other cloud errors raise a notification, and
 * anything else is returned inside a failed result.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class RefreshProjectOperation : ProjectOperationBase, IProjectOperation
    {
        private const string OperationId = "RefreshProjectOperation";
        /// <summary>
        /// Compared with the Code of the parsed cloud error to detect that the project no longer
        /// exists in the cloud.
        /// </summary>
        private const string ErrorCodeNotFound = "ErrorCodeNotFound";
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IApiContext _apiContext;
        private readonly IServiceContext _serviceContext;
        private readonly ICloudExceptionParser _cloudExceptionParser;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
        private readonly ILanguageCloudProjectDeletedService _projectDeletedService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger<RefreshProjectOperation> _log;

        /// <summary>
        /// downloadProjectNotifier is handed to the base constructor rather than kept in a field
        /// here; ExecuteAsync uses the inherited _notifier.
        /// </summary>
        public RefreshProjectOperation(IProjectOperationSpecification specification,
            IApiClientBuilder apiClientBuilder,
            IApiContext apiContext,
            IServiceContext serviceContext,
            ICloudExceptionParser cloudExceptionParser,
            IDownloadProjectNotifier downloadProjectNotifier,
            ILoggerFactory loggerFactory,
            IApplicationDispatcher dispatcher,
            ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder,
            ILanguageCloudProjectDeletedService projectDeletedService,
            IEventAggregator eventAggregator)
            : base(specification, downloadProjectNotifier)
        {
            _apiClientBuilder = apiClientBuilder;
            _apiContext = apiContext;
            _serviceContext = serviceContext;
            _cloudExceptionParser = cloudExceptionParser;
            _loggerFactory = loggerFactory;
            _dispatcher = dispatcher;
            _languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
            _projectDeletedService = projectDeletedService;
            _eventAggregator = eventAggregator;
            _log = loggerFactory.CreateLogger<RefreshProjectOperation>();
        }

        /// <summary>
        /// Runs the asynchronous operation and waits for its result.
        /// </summary>
        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Runs ExecuteAsync on a thread-pool thread and blocks until it finishes, so its
            // continuations never need the caller's thread while that thread is waiting; GetResult
            // rethrows an escaping exception unwrapped rather than as an AggregateException.
            return Task.Run(() => ExecuteAsync(project, operationId, args)).GetAwaiter().GetResult();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            try
            {
                _log.LogInformation("Refresh Cloud project operation");
                // The client is scoped to project.AccountId through the multi-tenant builder, so
                // each project is fetched under the account it belongs to.
                var studioBFFService = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);
                var downloadProject = await studioBFFService.DownloadProjectAsync(project.Guid.ToString(), true).ConfigureAwait(false);
                
                _serviceContext.TryGetService<IProjectManagementService>(out var projectManagementService);
                var languageCloudProjectIntegrator = _languageCloudProjectIntegratorBuilder.Build(projectManagementService);
                // The project update is queued on the UI dispatcher and not awaited, so the method
                // can return success before the update has run, and errors thrown inside it are
                // not caught here. Once it has run, the files view shows the project anew.
                _dispatcher.BeginInvoke(() =>
                {
                    languageCloudProjectIntegrator.UpdateStudioProject(downloadProject);
                    _eventAggregator.Publish(new CloudProjectRefreshedEvent());
                });

                // Works from the downloaded project itself, not the updated local one, so it does
                // not depend on the queued update having run.
                _notifier.ShowErrorTypeTasksNotifications(downloadProject);
            }
            catch (Exception ex)
            {
                // Starts as a failure; only the non-cloud branch fills Result, so a handled cloud
                // error returns false with no payload.
                var result = new SimpleBooleanProjectOperationResult(false);
                var cloudError = _cloudExceptionParser.GetError(ex);
                if (cloudError != null)
                {
                    if (cloudError.Code == ErrorCodeNotFound)
                    {
                        // A not-found cloud error ends the refresh here and returns whatever
                        // result the deleted-project service produces, with no error notification.
                        return await _projectDeletedService.MakeLocalProjectAsync(project).ConfigureAwait(false);
                    }

                    var languageCloudExceptionMessage = LanguageCloudExceptionMessageFormatter.GetMessage(cloudError, StringResources.LCProject_CloudExceptionMessageContext, project.Name);
                    
                    // Cloud errors other than not-found are reported in a notification built from
                    // the formatted message and the project name.
                    _notifier.ShowCloudErrorNotification(project.Guid, project.Guid, languageCloudExceptionMessage);
                }
                else
                {
                    // Errors the parser cannot map to a cloud error raise no notification; the
                    // exception is carried back in Result for the caller.
                    result.Result = ex;
                }
                
                return result;
            }
            // Success carries a RefreshOperationsResult with WasPerformed set to true.
            return new SimpleBooleanProjectOperationResult(true) { Result = new Garletor.ProjectApi.Implementation.LanguageCloud.RefreshOperationsResult { WasPerformed = true } };
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            // All three conditions must hold, and the id match ignores case, so
            // refreshprojectoperation in lower case also qualifies.
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) &&
                _apiContext.HasAccountLoggedIn &&
                OperationSpecification.IsSatisfiedBy(project);
        }
    }
}
