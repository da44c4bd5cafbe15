/*
 * Builds the fixed list of Language Cloud project operations and wires each one to the services
 * the constructor received. Every call to GetCloudProjectOperations creates fresh specification
 * and helper objects. Within one list, several operations share the same specification instance,
 * the same CloudExceptionParser and the same SynchronizeBcmFilesHandler. Specifications decide for
 * which projects an operation is allowed, and the services do the work. The constructor only
 * stores references, so construction followed by the method call is the only order needed.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Specification;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
using Garletor.TranslationStudio.LanguageCloud.Synchronization;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
	public class CloudProjectOperationProvider : ICloudProjectOperationProvider
	{
		/// <summary>
		/// Each field holds a service from the constructor and is passed on unchanged to the
		/// operations built below. The class itself only creates loggers from the factory and reads
		/// the window's ServiceContext.
		/// </summary>
		readonly IMessageService _messageService;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IStudioWindow _studioWindow;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IApiContext _apiContext;
		private readonly IApplicationDispatcher _applicationDispatcher;
		private readonly IConfirmationStatisticsParser _confirmationStatisticsParser;
		private readonly ICyclicRedundacyChecker _cyclicRedundacyChecker;
		private readonly ITaskHandler _taskHandler;
		private readonly IFilesHandler _filesHandler;
		private readonly IBcmConverter _bcmConverter;
		private readonly ITaskManagementService _taskManagementService;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly INotificationShower _notificationShower;
		private readonly IProcessStarter _processStarter;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IGenerateTargetFileLCNotifier _generateTargetFileLCNotifier;
		private readonly IDownloadProjectNotifier _downloadProjectNotifier;
		private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
		private readonly ILanguageCloudProjectDeletedService _projectDeletedService;
		private readonly IFileVersionsHandlerBuilder _fileVersionsHandlerBuilder;
		private readonly IUploadBcmFileHandlerBuilder _uploadBcmFileHandlerBuilder;

		/// <summary>
		/// No argument is checked for null, so a missing service is handed on as null to the
		/// operations built later.
		/// </summary>
		public CloudProjectOperationProvider(
			IMessageService messageService, 
			IEventAggregator eventAggregator,
			ILoggerFactory loggerFactory,
			IStudioWindow studioWindow,
			IApiClientBuilder apiClientBuilder,
			IApiContext apiContext,
			IApplicationDispatcher applicationDispatcher,
			IConfirmationStatisticsParser confirmationStatisticsParser,
			ICyclicRedundacyChecker cyclicRedundacyChecker,
			ITaskHandler taskHandler, IFilesHandler filesHandler,
			IBcmConverter bcmConverter, 
			ITaskManagementService taskManagementService,
			ILanguageCloudUriHelper uriHelper,
			INotificationShower notificationShower, 
			IProcessStarter processStarter, 
			IExceptionHandlingService exceptionHandlingService, 
			IGenerateTargetFileLCNotifier generateTargetFileLCNotifier,
			IDownloadProjectNotifier downloadProjectNotifier, 
			ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder,
			ILanguageCloudProjectDeletedService projectDeletedService,
			IFileVersionsHandlerBuilder fileVersionsHandlerBuilder, 
			IUploadBcmFileHandlerBuilder uploadBcmFileHandlerBuilder)
		{
			_messageService = messageService;
			_eventAggregator = eventAggregator;
			_studioWindow = studioWindow;
			_loggerFactory = loggerFactory;
			_apiClientBuilder = apiClientBuilder;
			_apiContext = apiContext;
			_applicationDispatcher = applicationDispatcher;
			_confirmationStatisticsParser = confirmationStatisticsParser;
			_cyclicRedundacyChecker = cyclicRedundacyChecker;
			_taskHandler = taskHandler;
			_filesHandler = filesHandler;
			_bcmConverter = bcmConverter;
			_taskManagementService = taskManagementService;
			_uriHelper = uriHelper;
			_notificationShower = notificationShower;
			_processStarter = processStarter;
			_exceptionHandlingService = exceptionHandlingService;
			_generateTargetFileLCNotifier = generateTargetFileLCNotifier;
			_downloadProjectNotifier = downloadProjectNotifier;
			_languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
			_projectDeletedService = projectDeletedService;
			_fileVersionsHandlerBuilder = fileVersionsHandlerBuilder;
			_uploadBcmFileHandlerBuilder = uploadBcmFileHandlerBuilder;
		}

		/// <summary>
		/// Returns a new list of 13 operations on each call, so operations from different calls
		/// share no specification or helper instances.
		/// </summary>
		public List<IProjectOperation> GetCloudProjectOperations()
		{
			// The two LanguageCloudProjectSpecification objects are separate instances. The common
			// one is shared by the upload, download-task-file, revert, file-refresh and
			// generate-target operations, while the second goes only to the
			// confirmation-statistics operation.
			var commonCloudProjectSpecification = new LanguageCloudProjectSpecification();
			var projectSpecification = new LanguageCloudProjectSpecification();
			// Built with the API context and shared by the refresh, refresh-settings and sync
			// operations.
			var refreshableProjectSpecification = new RefreshableProjectSpecification(_apiContext);
			// One parser, logging under the category "CloudProjectOperationProvider", is shared by
			// the refresh, revert, release and sync operations.
			var cloudExceptionParser = new CloudExceptionParser(_loggerFactory.CreateLogger("CloudProjectOperationProvider"));
			// The complete-task and upload-file operations receive this same handler instance.
			var synchronizeBcmFilesHandler = new SynchronizeBcmFilesHandler();
			// Pairs SaveToCloudSpecification with the negation of DisabledProjectSpecification;
			// only SaveToCloudOperation uses this combined specification.
			var everyProjectSpecification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{
				new SaveToCloudSpecification(),
				new NotSpecification(new DisabledProjectSpecification())
			});
			// Shared by the complete, release and upload-file operations.
			var cloudDownloadedProjectSpecification = new LanguageCloudDownloadedProjectSpecification();
			// Some operations receive the logger factory itself, while others receive a logger
			// already typed to their own class.
			return new List<IProjectOperation>
		{
			new UploadGarletorXliffToLanguageCloudOperation(commonCloudProjectSpecification,
				_apiClientBuilder, _loggerFactory, _fileVersionsHandlerBuilder, _uploadBcmFileHandlerBuilder, _notificationShower),
			new RefreshProjectOperation(
				refreshableProjectSpecification,
				_apiClientBuilder,				
				_apiContext,
				_studioWindow.ServiceContext,
				cloudExceptionParser,
				_downloadProjectNotifier,
				_loggerFactory,
				_applicationDispatcher,
				_languageCloudProjectIntegratorBuilder,
				_projectDeletedService,
				_eventAggregator),
			new DownloadTaskFileOperation(
				commonCloudProjectSpecification,
				_loggerFactory.CreateLogger<DownloadTaskFileOperation>(),
				_filesHandler,
				_taskHandler),
			new CompleteTaskFileInLanguageCloudOperation(
				cloudDownloadedProjectSpecification,
				synchronizeBcmFilesHandler),
			new RevertTaskInLanguageCloudOperation(commonCloudProjectSpecification, cloudExceptionParser, _notificationShower),
			new ProjectFileRefreshOperation(
				commonCloudProjectSpecification,
				_loggerFactory,
				_bcmConverter,
				_cyclicRedundacyChecker),
			new GenerateTargetFileLanguageCloudOperation(commonCloudProjectSpecification, _generateTargetFileLCNotifier),
			new ReleaseTaskFileInLanguageCloudOperation(
				cloudDownloadedProjectSpecification,
				_messageService,
				cloudExceptionParser,
				_loggerFactory.CreateLogger<ReleaseTaskFileInLanguageCloudOperation>(),
				_notificationShower,
				_eventAggregator,
				_uriHelper,
				_processStarter,
				_exceptionHandlingService
				),
			new SaveToCloudOperation(everyProjectSpecification),
			new RefreshProjectSettingsOperation(refreshableProjectSpecification, _downloadProjectNotifier),
			new UploadFileInLanguageCloudOperation(
				cloudDownloadedProjectSpecification,
				_loggerFactory.CreateLogger<UploadFileInLanguageCloudOperation>(),
				_bcmConverter,
				synchronizeBcmFilesHandler,
				_taskManagementService,
				_notificationShower,
				_eventAggregator,
				_messageService,
				_exceptionHandlingService),
			new ParseForCloudConfirmationStatisticsOperation(projectSpecification, _confirmationStatisticsParser),
			new SyncCloudProjectOperation(refreshableProjectSpecification,
				_apiClientBuilder,
				_studioWindow.ServiceContext,
				cloudExceptionParser,
				_downloadProjectNotifier,
				_loggerFactory,
				_languageCloudProjectIntegratorBuilder,
				_applicationDispatcher,
				_eventAggregator)
		};
		}
	}
}
