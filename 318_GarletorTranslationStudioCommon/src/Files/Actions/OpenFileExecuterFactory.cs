/*
 * Builds, for one project at a time, the handler chain that opens cloud project files. It holds
 * the shared services injected once. Each call creates an account-scoped BFF client and a
 * file-versions handler, which go into a translatable-tasks handler. That handler then goes into
 * the open handler, which is wrapped with a reference-files handler in an OpenFileExecuter. The
 * factory keeps no per-project state between calls.
 */
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files.TaskActionDialog;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.Interfaces;
using System.Diagnostics.CodeAnalysis;
using Garletor.ApiClientSdk.StudioBFF;

namespace Garletor.TranslationStudio.Common.Files.Actions
{
    [ExcludeFromCodeCoverage]
    public class OpenFileExecuterFactory : IOpenFileExecuterFactory
    {
        /// <summary>
        /// These services are passed unchanged into every handler chain this factory builds, so all
        /// executers share them.
        /// </summary>
        private readonly IManualTasksSelector _manualTasksSelector;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly IFile _file;
        private readonly IUserSettingsService _userSettingsService;
        private readonly INotificationShower _notificationShower;
        private readonly IJobService _jobService;
        private readonly ITranslatableTasksHandlerNotifier _translatableTasksHandlerNotifier;
        private readonly IFileVersionsHandlerBuilder _fileVersionsHandlerBuilder;
        private readonly IOpenFilesValidator _openFilesValidator;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly ILoggerFactory _loggerFactory;

        /// <summary>
        /// The parameter order differs from the field order. All fourteen parameters are stored as
        /// they are.
        /// </summary>
        public OpenFileExecuterFactory(IOpenFilesValidator openFilesValidator,
            ILanguageCloudService languageCloudService, IApiClientBuilder apiClientBuilder,
            IEventAggregator eventAggregator, IMessageService messageService, ILoggerFactory loggerFactory, IManualTasksSelector manualTasksSelector, IApplicationDispatcher applicationDispatcher, IFile file, IUserSettingsService userSettingsService, INotificationShower notificationShower, IJobService jobService, ITranslatableTasksHandlerNotifier translatableTasksHandlerNotifier, IFileVersionsHandlerBuilder fileVersionsHandlerBuilder)
        {
            _openFilesValidator = openFilesValidator;
            _languageCloudService = languageCloudService;
            _apiClientBuilder = apiClientBuilder;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _loggerFactory = loggerFactory;
            _manualTasksSelector = manualTasksSelector;
            _applicationDispatcher = applicationDispatcher;
            _file = file;
            _userSettingsService = userSettingsService;
            _notificationShower = notificationShower;
            _jobService = jobService;
            _translatableTasksHandlerNotifier = translatableTasksHandlerNotifier;
            _fileVersionsHandlerBuilder = fileVersionsHandlerBuilder;
        }

        /// <summary>
        /// Each call creates new handler instances. Two executers for the same project share only
        /// the injected services.
        /// </summary>
        public IOpenFileExecuter GetOpenFileExecuter(IProject project)
        {
            // The client is bound to project.AccountId, so tasks and files are requested for that
            // project's account. The same client is used by both the tasks handler and its helper.
            var studioBFFService = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);
            var fileVersionsHandler = _fileVersionsHandlerBuilder.BuildFileVersionsHandler(project);
            // The per-project parts are the BFF client, a FilesMetadataSettingsManager over this
            // project and a new TaskActionDialogWrapper. Everything else is a shared service.
            var translatableTasksHandler = new TranslatableTasksHandler(studioBFFService, new TaskActionDialogWrapper(),
                _languageCloudService.ApiContext,
                _eventAggregator, new FilesMetadataSettingsManager(project), _messageService, _manualTasksSelector, new TranslatableHandlerHelper(studioBFFService), _applicationDispatcher, _file, _userSettingsService, _translatableTasksHandlerNotifier, _jobService);
            // Built after and on top of the tasks handler and the versions handler, so this order
            // of construction is required.
            var languageCloudFileOpenHandler = new LanguageCloudFileOpenHandler(translatableTasksHandler, fileVersionsHandler,
                _openFilesValidator,
                _eventAggregator, _messageService);
            // Receives the api client builder instead of the account-scoped client, plus its own
            // typed logger and a new FileWrapper.
            var cloudReferenceFilesHandler = new CloudReferenceFilesHandler(new FileWrapper(), _apiClientBuilder, _loggerFactory.CreateLogger<CloudReferenceFilesHandler>());
            return new OpenFileExecuter(languageCloudFileOpenHandler, _messageService, _notificationShower, cloudReferenceFilesHandler);
        }
    }
}
