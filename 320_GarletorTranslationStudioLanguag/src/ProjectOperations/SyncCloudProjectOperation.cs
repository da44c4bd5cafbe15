/*
 * Refreshes a local Studio project from its cloud copy. ExecuteAsync builds a StudioBFF client for
 * the project's account, fetches the synced project model, and copies it into a
 * ProjectModelDownload. It hands that model to an integrator built from the project management
 * service, then publishes a refresh event through the dispatcher and shows notifications for
 * error-type tasks. Execute is the blocking entry point over ExecuteAsync, and IsAllowed gates the
 * operation by its id and the specification. Failures inside ExecuteAsync become a failed result
 * instead of an exception.
 */
using System;
using System.Linq;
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
    public class SyncCloudProjectOperation : ProjectOperationBase, IProjectOperation
    {
        /// <summary>
        /// The id checked in IsAllowed is the class name itself, compared ignoring case, so any
        /// casing of "SyncCloudProjectOperation" matches.
        /// </summary>
        private const string OperationId = nameof(SyncCloudProjectOperation);
        private readonly IProjectOperationSpecification _specification;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IServiceContext _serviceContext;
        private readonly ICloudExceptionParser _exceptionParser;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger<SyncCloudProjectOperation> _logg;

        public SyncCloudProjectOperation(IProjectOperationSpecification specification, IApiClientBuilder apiClientBuilder,
            IServiceContext serviceContext, ICloudExceptionParser cloudExceptionParser, IDownloadProjectNotifier downloadProjectNotifier,
            ILoggerFactory loggerFactory, ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder,
            IApplicationDispatcher dispatcher, IEventAggregator eventAggregator) : base(specification, downloadProjectNotifier)
        {
            _specification = specification;
            _apiClientBuilder = apiClientBuilder;
            _serviceContext = serviceContext;
            _exceptionParser = cloudExceptionParser;
            _loggerFactory = loggerFactory;
            _languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
            _dispatcher = dispatcher;
            _eventAggregator = eventAggregator;
            // The logger is created here from the injected factory, with this class as its
            // category.
            _logg = loggerFactory.CreateLogger<SyncCloudProjectOperation>();
        }

        /// <summary>
        /// Runs the asynchronous operation and waits for its result.
        /// </summary>
        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Task.Run starts the async work on a thread-pool thread before blocking on it, so its
            // continuations do not need the calling thread, which is held by GetResult.
            return Task.Run(() => ExecuteAsync(project, operationId, args)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// On success the result is true and carries a RefreshOperationsResult; on failure it is
        /// false, and it carries the exception only when the parser does not recognize it as a
        /// cloud error.
        /// </summary>
        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            try
            {
                _logg?.LogInformation("Synchronize Cloud project operation");

                // The client is built for the project's AccountId, so the sync call runs against
                // that account's tenant.
                var apiClient = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);
                string projectGuid = project.Guid.ToString();
                
                // ConfigureAwait(false) lets the rest of the method continue on any thread.
                ProjectModelSync projectModel = await apiClient.SyncProjectAsync(projectGuid, true).ConfigureAwait(false);

                // Id is taken from the local project's Guid rather than from the fetched model.
                // The other fields are copied as they are, except language directions, which are
                // rebuilt as ProjectLanguageDirection objects carrying only Id, source and target
                // language.
                var projectModelDownload = new ProjectModelDownload
                {
                    Id = projectGuid,
                    Name = projectModel.Name,
                    Description = projectModel.Description,
                    DueDateTime = projectModel.DueDateTime,
                    Tasks = projectModel.Tasks,
                    SourceFiles = projectModel.SourceFiles,
                    TargetFiles = projectModel.TargetFiles,
                    TqaProfile = projectModel.TqaProfile,
                    Termbases = projectModel.Termbases,
                    LanguageDirections = projectModel.LanguageDirections.Select(ld => new ProjectLanguageDirection
                    {
                        Id = ld.Id,
                        SourceLanguage = ld.SourceLanguage,
                        TargetLanguage = ld.TargetLanguage
                    }).ToList(),
                    AccountUsers = projectModel.AccountUsers,
                    FileAnalytics = projectModel.FileAnalytics,
                    TranslationProfileId = projectModel.TranslationProfileId,
                    TranslationProfileName = projectModel.TranslationProfileName,
                    ProjectAnalysisStatistics = projectModel.ProjectAnalysisStatistics,
                    CustomAttributes = projectModel.CustomAttributes
                };

                // The project management service is looked up from the service context on every
                // run and passed to the integrator builder below.
                _serviceContext.TryGetService<IProjectManagementService>(out var pms);

                var languageCloudProjectIntegrator = _languageCloudProjectIntegratorBuilder.Build(pms);
                languageCloudProjectIntegrator.SyncStudioProject(projectModelDownload);
                // The files view shows the project anew, on the window's thread.
                _dispatcher.BeginInvoke(() => _eventAggregator.Publish(new CloudProjectRefreshedEvent()));

                // Runs after the sync and the refresh event, using the same downloaded model to
                // raise notifications for error-type tasks.
                _notifier.ShowErrorTypeTasksNotifications(projectModelDownload);
            }
            catch (Exception ex)
            {
                // The result starts as failed, and which of the two branches follows depends on
                // whether the parser recognizes a cloud error.
                var operationResult = new SimpleBooleanProjectOperationResult(false);
                var cloudError = _exceptionParser.GetError(ex);
                // A recognized cloud error is shown as a notification keyed to the project's Guid,
                // and the result carries no exception. Any other exception is returned in Result
                // for the caller to handle.
                if (cloudError != null)
                {
                    var languageCloudExceptionMessage = LanguageCloudExceptionMessageFormatter.GetMessage(cloudError, StringResources.LCProject_CloudExceptionMessageContext, project.Name);
                    _notifier.ShowCloudErrorNotification(project.Guid, project.Guid, languageCloudExceptionMessage);
                }
                else
                {
                    operationResult.Result = ex;
                }
                return operationResult;
            }

            // Reached only when no exception occurred. WasPerformed = true tells the caller that
            // the refresh ran.
            return new SimpleBooleanProjectOperationResult(true) { Result = new Garletor.ProjectApi.Implementation.LanguageCloud.RefreshOperationsResult { WasPerformed = true } };
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            // Both conditions must hold. Because && short-circuits, the specification is evaluated
            // only when the id matches.
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) && _specification.IsSatisfiedBy(project);
        }
    }
}
