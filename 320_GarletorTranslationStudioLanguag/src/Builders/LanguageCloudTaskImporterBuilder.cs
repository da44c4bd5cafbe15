/*
 * Creates LanguageCloudTaskImporter instances for a given task identifier, window, project
 * management service and BFF service. The constructor receives the long-lived services once and
 * keeps them in fields. Each build call combines them with the per-call arguments, creates a fresh
 * exception parser and asks the integrator builder for a project integrator tied to the supplied
 * project management service. The class only wires objects together and holds no logic of its own.
 */
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
using Garletor.TranslationStudio.LanguageCloud.Services;
using Garletor.TranslationStudio.LanguageCloud.Startup;
using System.Diagnostics.CodeAnalysis;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.ApiClientSdk.StudioBFF;

namespace Garletor.TranslationStudio.LanguageCloud.Builders
{
    [ExcludeFromCodeCoverage]
    internal class LanguageCloudTaskImporterBuilder : ILanguageCloudTaskImporterBuilder
    {
        /// <summary>
        /// Used only as the logger passed to the exception parsers this builder creates, so their
        /// log entries appear under this builder's category.
        /// </summary>
        private readonly ILogger<LanguageCloudTaskImporterBuilder> _logger;
        /// <summary>
        /// Handed unchanged to each importer.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITelemetryService _telemetryService;
        private readonly IJobService _jobService;
        private readonly IDirectory _directoryWrapper;
        private readonly IFilesHandler _filesHandler;
        private readonly IProjectsViewService _projectsViewService;
        private readonly INotificationShower _notificationShower;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ILanguageCloudProjectUserDetailsUpdater _languageCloudProjectUserDetailsUpdater;
        private readonly ISourceFileHandler _sourceFileHandler;

        public LanguageCloudTaskImporterBuilder(ILoggerFactory loggerFactory, ILanguageCloudService languageCloudService,
            IMessageService messageService, IEventAggregator eventAggregator, ITelemetryService telemetryService,
            IJobService jobService, IDirectory directoryWrapper, IFilesHandler filesHandler,
            IProjectsViewService projectsViewService, INotificationShower notificationShower,
            IExceptionHandlingService exceptionHandlingService, ILanguageCloudProjectUserDetailsUpdater languageCloudProjectUserDetailsUpdater, ISourceFileHandler sourceFileHandler, ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder)
        {
            // Both the category logger and the factory are kept: the first for the parser, the
            // second for the importer.
            _logger = loggerFactory.CreateLogger<LanguageCloudTaskImporterBuilder>();
            _loggerFactory = loggerFactory;
            _languageCloudService = languageCloudService;
            _languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _telemetryService = telemetryService;
            _jobService = jobService;
            _directoryWrapper = directoryWrapper;
            _filesHandler = filesHandler;
            _projectsViewService = projectsViewService;
            _notificationShower = notificationShower;
            _exceptionHandlingService = exceptionHandlingService;
            _languageCloudProjectUserDetailsUpdater = languageCloudProjectUserDetailsUpdater;
            _sourceFileHandler = sourceFileHandler;
        }

        /// <summary>
        /// Each call returns a new importer; nothing from a previous call is reused except the
        /// stored services.
        /// </summary>
        public LanguageCloudTaskImporter BuildLanguageCLoudTaskImporter(OpenTaskIdentifier openTaskIdentifier,
            IStudioWindow window, IProjectManagementService projectManagementService, IStudioBFFService bffService)
        {
            // A new parser per importer; no parser instance is shared between builds.
            var cloudExceptionParser = new CloudExceptionParser(_logger);
            // The integrator is built against the project management service passed to this call
            // rather than a stored one, so each importer works with the service it was given.
            var languageCloudProjectIntegrator = _languageCloudProjectIntegratorBuilder.Build(projectManagementService);

            // Arguments are positional, so their order must match the importer constructor's
            // parameter list whenever either side changes.
            return new LanguageCloudTaskImporter(openTaskIdentifier, _notificationShower, projectManagementService,
                window, _projectsViewService, _eventAggregator, _jobService, _languageCloudService, 
                bffService, _loggerFactory, _messageService,
                languageCloudProjectIntegrator, _filesHandler, 
                cloudExceptionParser, _directoryWrapper, _exceptionHandlingService, 
                _languageCloudProjectUserDetailsUpdater, _sourceFileHandler, _telemetryService);
        }
    }
}
