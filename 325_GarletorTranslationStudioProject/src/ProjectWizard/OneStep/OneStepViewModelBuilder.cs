/*
 * Assembles the view models for a single-page project wizard. Build stores the wizard site and
 * shared services in fields, then calls CreateOneStepViewModel. That method resolves plug-in
 * services and builds the language lists, browsers and project builder. Partway through, it calls
 * CreateFilesViewModel, which wires the file data controller, the folder service and the file
 * commands. The same files view model goes into the one-step view model and is also returned
 * beside it. The fields carry state between the three methods, so they must run in the order Build
 * drives, and each Build call overwrites them.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Commands;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel;
using Garletor.TranslationStudio.Common.ProjectUpgrade;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Controllers;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep
{
	public class OneStepViewModelBuilder
    {
        /// <summary>
        /// Build and the two private factories share these fields. _directoryWrapper and
        /// _filesViewModel are set only inside CreateFilesViewModel, so that method must run before
        /// any code that reads them.
        /// </summary>
        private IWizardPageSite<IProjectWizardData> _site;
        private FilesViewModel _filesViewModel;
        private ProjectReferenceProvider _projectReferenceProvider;
        private IDirectory _directoryWrapper;
        private IFile _fileWrapper;
        private Desktop.Platform.Services.IMessageService _messageService;

        /// <summary>
        /// Returns the one-step view model together with the files view model it already holds, so
        /// the caller can reach the file list directly.
        /// </summary>
        public (OneStepViewModel, FilesViewModel) Build(IWizardPageSite<IProjectWizardData> site, ProjectReferenceProvider projectReferenceProvider)
		{
			_site = site;
			_projectReferenceProvider = projectReferenceProvider;
			_messageService = _site.Wizard.MessageService;
			// One instance is created here and handed to both ProjectUpgrader and
			// ProjectFileDataController, so the file wrapper must exist before
			// CreateOneStepViewModel runs.
			_fileWrapper = new FileWrapper();
		
			var oneStepViewModel = CreateOneStepViewModel();

			// _filesViewModel is assigned as a side effect of CreateOneStepViewModel, so it can
			// only be read after the call above.
			return (oneStepViewModel, _filesViewModel);
        }
        
        private FilesViewModel CreateFilesViewModel(ILoggerFactory loggerFactory, IEventAggregator eventAggregator)
        {
	        var jobService = StudioPluginManager.Resolve<IJobService>();
			var settingsDialogFactory = StudioPluginManager.Resolve<ISettingsDialogFactory>();
			// The project server's service: only published projects need it, and the project server plug-in (326) does
			// not register it yet.
			var container = StudioPluginManager.Resolve<Garletor.Platform.Interfaces.DI.IContainer>();
			// When the container cannot resolve the service, AddFilesOrchestrator receives null.
			var serverProjectService = container.CanResolve(typeof(IServerProjectService)) ? container.GetInstance<IServerProjectService>() : null;
			var projectSettingsPageCategory = StudioPluginManager.Resolve<ISettingsPageCategoryRegistry>();
			
			_directoryWrapper = new DirectoryWrapper();

			// A single dispatcher service, bound to the studio's active window, is shared by the
			// orchestrator, the file data controller and the files view model.
			var dispatcherService = new DispatcherService(StudioPlatform.Studio.ActiveWindow);
			var showDialogInWizardService = new ShowDialogInWizardService(_site.Wizard.NativeWindow);
			var addFilesOrchestrator = new AddFilesOrchestrator(dispatcherService, _messageService, showDialogInWizardService, jobService, GlobalServices.Context.GetService<ITelemetryService>(), serverProjectService);
			var studioTelemetryRegistrationService = StudioPluginManager.Resolve<IStudioTelemetryRegistrationService>();
			// The controller holds the wizard data and is the shared target of the folder service
			// and of most of the file commands below. These commands therefore all act on one file
			// state.
			var projectFileDataController = new ProjectFileDataController(_site.Data, eventAggregator, _messageService, dispatcherService, _fileWrapper, addFilesOrchestrator, _directoryWrapper, loggerFactory, studioTelemetryRegistrationService);
          
            // Folder operations go through the controller, so folder changes and file changes stay
            // on the same data.
            var projectFolderService = new ProjectFolderService(projectFileDataController, eventAggregator);

            var defaultFilterManagerProvider = StudioPluginManager.Resolve<IDefaultFilterManagerProvider>();
            var fileDialogWindow = StudioPluginManager.Resolve<IFileDialogOpener>();
            var projectSettingsDialogBuilder = new ProjectSettingsDialogBuilder(_messageService, defaultFilterManagerProvider, settingsDialogFactory, projectSettingsPageCategory);
        

            var openFileTypeSettingsCommand = new OpenFileTypeSettingsCommand(_site.Wizard.NativeWindow, this._site.Data, projectSettingsDialogBuilder, eventAggregator);
            var dragAndDropFileCommand = new DragAndDropCommand(projectFileDataController, false);
            var projectFolderSelectionCommand = new ProjectFolderSelectionCommand(projectFolderService);
            var windowLoadedCommand = new WindowLoadedCommand(projectFileDataController);
            var addFilesCommand = new AddFilesCommand(projectFileDataController, _site.Wizard.NativeWindow, fileDialogWindow);
            // AddFilesCommand parents its dialog on the wizard's native window, but this command
            // receives the studio's active window instead.
            var addFolderCommand = new AddFolderCommand(projectFileDataController, StudioPlatform.Studio.ActiveWindow, _messageService);
            var createNewFolderCommand = new CreateNewFolderCommand(projectFileDataController);
            var removeFolderCommand = new RemoveFolderCommand(projectFolderService);
            var removeFilesCommand = new RemoveFilesCommand(projectFileDataController);
            var changeFileUsageCommand = new ChangeFileUsageCommand(eventAggregator, projectFileDataController, true);
            var mergeFilesCommand = new MergeFilesCommand(projectFileDataController);

            // The logger is created for ChangeFileTypeService from the same factory that the
            // controller receives.
            var changeFileTypeService = new ChangeFileTypeService(jobService, loggerFactory.CreateLogger<ChangeFileTypeService>());

            return new FilesViewModel(
                projectFileDataController, projectFolderService, eventAggregator, _site.Data,
                dispatcherService, changeFileTypeService,
                openFileTypeSettingsCommand, dragAndDropFileCommand, projectFolderSelectionCommand,
                windowLoadedCommand, addFilesCommand, addFolderCommand, createNewFolderCommand,
                removeFolderCommand, removeFilesCommand, changeFileUsageCommand, mergeFilesCommand);
        }

        private OneStepViewModel CreateOneStepViewModel()
		{			
			var eventAggregator = StudioPluginManager.Resolve<IEventAggregator>();
			var loggerFactory = StudioPluginManager.Resolve<ILoggerFactory>();
		
			// The stored language codes are parsed once here. The same instance seeds the project
			// language list, the target language list and the custom languages view model.
			var recentlyUsedLanguages = RecentlyUsedLanguages.FromString(new RecentlyUsedLanguagesSettings(GlobalServices.UserSettingsService).RecentlyUsedLanguagesCodes);
		
			var supportedProjectLanguages = new SupportedFlagsList(recentlyUsedLanguages);
		
			var projectUpgrader = new ProjectUpgrader(_messageService, _fileWrapper, loggerFactory);
		
			var projectReferenceBrowser = new ProjectReferenceBrowser(
				_site.Wizard.NativeWindow,
				_site.Data.ProjectsProvider,
				_messageService,
				projectUpgrader);
			var locationBrowser = new LocationBrowser(_site.Data, CommonPaths.DefaultProjectsLocation);
			var projectInfoGenerator = new DefaultProjectInfoGenerator(_site.Data.ProjectsProvider);
			// The batch task data is read from the workflow of the project management service's
			// projects provider, not from _site.Data.ProjectsProvider directly.
			var batchTaskDataProvider = new BatchTaskDataProvider(_site.Data.ProjectManagementService.ProjectsProvider.Workflow);
            var editorPreferences = StudioPluginManager.Resolve<IEditorPreferences>();
            var customLanguageDataBaseService = new SelectableSupportedFlagsList(new RecentlyUsedLanguages(ProjectUpgradeConstants.CUSTOMLANGDBSETTINGSKEYSTRING));
            // Copies the selectable flags into a list and maps each flag's IsoCode to a Language.
            // ProjectBuilder receives this list.
            var customLanguages = new List<ISelectableFlag>(customLanguageDataBaseService).Select(f => new Language(f.IsoCode)).ToList();
			// The builder takes the editor's default target language together with the custom
			// languages built above.
			var projectBuilder = new ProjectBuilder(_site.Data.ProjectsProvider, editorPreferences.TranslatableDocumentEditorSettings.DefaultTargetLanguage, batchTaskDataProvider,customLanguages);

            // The previous one-step settings group comes from user settings and goes into the view
            // model.
            var oneStepPreviousSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<OneStepSettings>();

			// Must run before the return below, because it assigns _directoryWrapper, which
			// OneStepViewModel receives.
			_filesViewModel = CreateFilesViewModel(loggerFactory, eventAggregator);

			var supportedTargetLanguages = new SelectableSupportedFlagsList(recentlyUsedLanguages);
			var studioLicense = StudioPluginManager.Resolve<IStudioLicense>();
			// The target language list is a separate selectable copy built from the same recently
			// used languages as supportedProjectLanguages.
			var customLanguages1 = new CustomLanguagesViewModel(studioLicense, recentlyUsedLanguages, supportedTargetLanguages, eventAggregator, false);
            return new OneStepViewModel(_site.Data, supportedProjectLanguages, projectReferenceBrowser, _projectReferenceProvider, locationBrowser, projectInfoGenerator, _messageService, _filesViewModel, customLanguages1, projectBuilder, oneStepPreviousSettings, _directoryWrapper, editorPreferences);
        }


    }
}
