/*
 * Assembles the studio's project operations into one ProjectOperationComposite. The constructor
 * only stores injected services. Build composes project specifications from smaller ones, pairs
 * each operation with the specification that gates it, and passes the needed services to each
 * operation's constructor. Every call to Build creates new specification and operation objects,
 * while the services themselves are the same injected instances each time.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Implementation.Specification;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.ProjectManagement.ProjectOperations;

namespace Garletor.TranslationStudio.ProjectManagement
{
	public class ProjectOperationsComposer : IProjectOperationsComposer
	{
		#region private variables

		/// <summary>
		/// Each field is read only inside Build, where it is passed to operation constructors;
		/// _loggerFactory is used there to create a typed logger.
		/// </summary>
		private readonly IMessageService _messageService;
		private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
		private readonly IProjectSettingsDialogHelper _projectSettingsDialogHelper;
		private readonly IProjectPackageValidator _projectPackageValidator;
		private readonly IChangeFileTypeService _changeFileTypeService;
		private readonly IDisplayService _displayService;
		private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
		private readonly ITranslationProviderService _translationProviderService;
		private readonly IFileDialogOpener _fileDialogOpener;
		private readonly IEditorService _editorService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IStudioWindow _studioWindow;
		private readonly ILicensingService _licensingService;
		private readonly ICloudProjectOperationProvider _cloudProjectOperationProvider;
		private readonly IJobService _jobService;
		private readonly IReturnPackageWizardPresenter _returnPackageWizardPresenter;
		private readonly ICreatePackageWizardPresenter _createPackageWizardPresenter;
		private readonly IFile _fileWrapper;
		private readonly IServerProjectService _serverProjectService;
		private readonly IWizardBuilderFactory _wizardBuilderFactory;
		private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;
		private readonly IProjectPathUtil _projectPathUtil;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly ILanguageCloudService _languageCloudService;		
		private readonly ILoggerFactory _loggerFactory;
		private readonly INotificationShower _notificationShower;
		private readonly IApplicationDispatcher _applicationDispatcher;
		#endregion

		#region public constructors

		/// <summary>
		/// Services are stored without null checks. A null service surfaces only when Build passes
		/// it on, or, for _loggerFactory, when Build calls CreateLogger on it.
		/// </summary>
		public ProjectOperationsComposer(IMessageService messageService, 
			IProjectSettingsDialogBuilder projectSettingsDialogBuilder, 
			IProjectSettingsDialogHelper projectSettingsDialogHelper, 
			IProjectPackageValidator projectPackageValidator, 
			IChangeFileTypeService changeFileTypeService, 
			IDisplayService displayService, 
			IProjectServerCommuteClientFactory projectServerCommuteClientFactory, 
			ITranslationProviderService translationProviderService,
			IFileDialogOpener fileDialogOpener, 
			IEditorService editorService, 
			IExceptionHandlingService exceptionHandlingService, 
			IStudioWindow studioWindow, 
			ILicensingService licensingService, 
			ICloudProjectOperationProvider cloudProjectOperationProvider, 
			IJobService jobService,
			IReturnPackageWizardPresenter returnPackageWizardPresenter, 
			ICreatePackageWizardPresenter createPackageWizardPresenter, 
			IFile fileWrapper, 
			IServerProjectService serverProjectService, 
			IWizardBuilderFactory wizardBuilderFactory,
			IBatchProcessingWizardDataBuilder wizardDataBuilder, 
			IProjectPathUtil projectPathUtil, 
			IApiClientBuilder apiClientBuilder, 
			ILanguageCloudService languageCloudService, 
			ILoggerFactory loggerFactory, 
			INotificationShower notificationShower, 
			IApplicationDispatcher applicationDispatcher)
		{
			_messageService = messageService;
			_projectSettingsDialogBuilder = projectSettingsDialogBuilder;
			_projectSettingsDialogHelper = projectSettingsDialogHelper;
			_projectPackageValidator = projectPackageValidator;
			_changeFileTypeService = changeFileTypeService;
			_displayService = displayService;
			_projectServerCommuteClientFactory = projectServerCommuteClientFactory;
			_translationProviderService = translationProviderService;
			_fileDialogOpener = fileDialogOpener;
			_editorService = editorService;
			_exceptionHandlingService = exceptionHandlingService;
			_studioWindow = studioWindow;
			_licensingService = licensingService;
			_cloudProjectOperationProvider = cloudProjectOperationProvider;
			_jobService = jobService;
			_returnPackageWizardPresenter = returnPackageWizardPresenter;
			_createPackageWizardPresenter = createPackageWizardPresenter;
			_fileWrapper = fileWrapper;
			_serverProjectService = serverProjectService;
			_wizardBuilderFactory = wizardBuilderFactory;
			_wizardDataBuilder = wizardDataBuilder;
			_projectPathUtil = projectPathUtil;
			_apiClientBuilder = apiClientBuilder;
			_languageCloudService = languageCloudService;
			_loggerFactory = loggerFactory;
			_notificationShower = notificationShower;
			_applicationDispatcher = applicationDispatcher;
		}

		#endregion

		#region IProjectOperationsComposer Members

		/// <summary>
		/// Of the operations defined in these files, CreateReturnPackageOperation,
		/// QuickAddFilesOperation and RemoveFolderProjectOperation each compare their own id before
		/// consulting their specification.
		/// </summary>
		public IProjectOperation Build()
		{
			// Specifications
			var notDisabledProjectSpecification = new NotSpecification(new DisabledProjectSpecification());
			// This and notDisabledProjectSpecification are single instances placed inside several
			// composites below, so those composites all reference the same objects.
			var notLanguageCloudProject = new NotSpecification(new LanguageCloudProjectSpecification());

			// standardProjectSpecification is later nested inside
			// completedStudioProjectSpecification, so specifications are built up in layers as
			// well as combined side by side.
			var standardProjectSpecification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{
				notLanguageCloudProject,
				new StandardProjectSpecification()
			});

			// Gates CompleteProjectOperation. Unlike most composites here, it has no non-cloud
			// part; it combines the cloud-downloaded, in-progress and not-disabled specifications.
			var letProjectDownloaded = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{
				new LanguageCloudDownloadedProjectSpecification(),
				new InProgressProjectSpecification(),
				notDisabledProjectSpecification
			});

			// Gates the template, add-files, quick-add, reference-file, add-folder and
			// remove-folder operations.
			var onlyNotDisabledProjectSpecification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{
				notLanguageCloudProject,
				notDisabledProjectSpecification,
			});

			// Built from CompletedProjectSpecification together with the non-cloud and
			// not-disabled parts, and used to gate RevertToInProgressProjectOperation.
			var inProgressSpecification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{
				notLanguageCloudProject,
				new CompletedProjectSpecification(),
				notDisabledProjectSpecification
			});

			// Gates RemoveFilesFromProjectOperation, UpdateFileOperation and
			// AddNewFolderOperation. Through standardProjectSpecification it also carries the
			// non-cloud part.
			var completedStudioProjectSpecification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{	
				standardProjectSpecification,
				notDisabledProjectSpecification
			});

			// Gates ProjectSettingsOperation by combining the cloud-downloaded and not-disabled
			// specifications.
			var cloudProjectActivatedSpecification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{
				new LanguageCloudDownloadedProjectSpecification(),
				notDisabledProjectSpecification
			});

			// Gates CreateReturnPackageOperation, whose IsAllowed also requires its exact id.
			var returnPackageSpecification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{
				new CreateReturnPackageSpecification(),
				notDisabledProjectSpecification
			});

			// Gates CreateProjectPackageWizardOperation.
			var createProjectPackageSpecification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
			{
				new CreateProjectPackageWizardSpecification(),
				notDisabledProjectSpecification
			});

			// The list order is the order passed to ProjectOperationComposite.
			// BasicOperationComposite and CloudOperationComposite get no specification here.
			// StudioPublishProjectOperation and SaveAsOperation rely only on the not-disabled
			// specification, and ChangeProjectFileUsageOperation relies only on the non-cloud one.
			// The normal-mode and secure-mode open operations get inline composites from
			// SecureProjectSpecification, one negated with NotSpecification and each joined with
			// the shared not-disabled part. CompleteProjectOperation receives a logger from
			// CreateLogger<T>, whose category is named after that type.
			var operations = new List<IProjectOperation>
			{
				new BasicOperationComposite(_projectServerCommuteClientFactory, _projectPathUtil),
				new RemoveFilesFromProjectOperation(completedStudioProjectSpecification),
				new CreateProjectTemplateOperation(onlyNotDisabledProjectSpecification, _projectSettingsDialogBuilder, _serverProjectService),
				new AddFilesOperation(onlyNotDisabledProjectSpecification, 
					_messageService, 
					_exceptionHandlingService, 
					_fileDialogOpener, 
					_jobService, 
					_serverProjectService, 
					_wizardBuilderFactory,
					_wizardDataBuilder),
				new QuickAddFilesOperation(
					onlyNotDisabledProjectSpecification, 
					_messageService, 
					_exceptionHandlingService, 
					_jobService, 
					_serverProjectService, 
					_wizardBuilderFactory,
					_wizardDataBuilder),
				new AddReferenceFilesOperation(
					onlyNotDisabledProjectSpecification, 
					_messageService, 
					_exceptionHandlingService, 
					_jobService, 
					_serverProjectService, 
					_wizardBuilderFactory,
					_wizardDataBuilder, 
					_changeFileTypeService),
				new UpdateFileOperation(
					completedStudioProjectSpecification, 
					_messageService, 
					_exceptionHandlingService,
					_jobService, 
					_fileDialogOpener, 
					_fileWrapper, 
					_serverProjectService, 
					_wizardBuilderFactory, 
					_wizardDataBuilder),
				new AddNewFolderOperation(completedStudioProjectSpecification, _exceptionHandlingService),
				new CompleteProjectOperation(
					letProjectDownloaded, 
					_messageService, 
					_exceptionHandlingService, 
					_studioWindow,
					_translationProviderService, 
					_editorService, _serverProjectService, 
					_apiClientBuilder,
					_languageCloudService,
					_loggerFactory.CreateLogger<CompleteProjectOperation>(),
					_notificationShower,
					_applicationDispatcher),
				new AddFolderOperation(onlyNotDisabledProjectSpecification),
				new StudioPublishProjectOperation(notDisabledProjectSpecification),
				new RevertToInProgressProjectOperation(inProgressSpecification, _jobService, _serverProjectService),
				new ChangeProjectFileUsageOperation(
					notLanguageCloudProject, 
					_messageService,
					_changeFileTypeService, 
					_displayService),
				new RemoveFolderProjectOperation(onlyNotDisabledProjectSpecification),
				new SaveAsOperation(notDisabledProjectSpecification),
				new ProjectSettingsOperation(
					cloudProjectActivatedSpecification, 
					_projectSettingsDialogHelper,
					_serverProjectService),
				new CloudOperationComposite(_cloudProjectOperationProvider),
				new CreateReturnPackageOperation(returnPackageSpecification, _returnPackageWizardPresenter),
				new OpenProjectInNormalModeOperation(new EveryProjectSpecification(new List<IProjectOperationSpecification> { new NotSpecification(new SecureProjectSpecification()), notDisabledProjectSpecification })),
				new OpenProjectInSecureModeOperation(new EveryProjectSpecification(new List<IProjectOperationSpecification> { new SecureProjectSpecification(), notDisabledProjectSpecification })),
				new CreateProjectPackageWizardOperation(createProjectPackageSpecification, 
					_licensingService, 
					_projectPackageValidator,
					_createPackageWizardPresenter)
			};
			// The composite receives the full list built above as its only argument.
			return new ProjectOperationComposite(operations);
		}
		#endregion
	}
}
