/*
 * Builds the menu actions offered for projects and files, and the batch-task actions for a given
 * project. The constructor only subscribes to two aggregator events. The editor,
 * project-management and licensing services, the batch-task provider and the action list are all
 * created in OnViewsLoaded. Until that event fires, GetActionsList returns null, AddAction returns
 * false and GetBatchTasks returns an empty list. The other event makes the projects view the
 * active view of the active window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using MideLix.ProjectManagement.UI.Commands;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using ViewsLoadedEvent = MideLix.ProjectManagement.UI.Events.ViewsLoadedEvent;

namespace MideLix.ProjectManagement.UI.Services
{
    /// <summary>
    /// The module registers this class as a singleton, so every consumer shares the one action list
    /// it holds.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class WonderlandActionService : IWonderlandActionService
    {
        #region members

        /// <summary>
        /// Resolved from the active window in OnViewsLoaded, so it is null until then; the commands
        /// built in InitializeActionList keep whatever value it holds at that moment.
        /// </summary>
        private IProjectManagementService _projectManagementService;
        
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IStudio _studio;
        private readonly IOpenFileExecuterFactory _openFilesExecuterProvider;
        private readonly IOpenFilesValidator _openFilesValidator;
        private readonly IMessageService _messageService;
        private readonly IJobService _jobService;
        private readonly IOpenProjectServices _openProjectServices;
        private readonly IUIPackageOpener _uIPackageOpener;
        /// <summary>
        /// Read from GlobalServices when the views load rather than injected, and handed to the
        /// new-project command.
        /// </summary>
        private ILicensingService _licensingService;

        /// <summary>
        /// Set in OnViewsLoaded and passed to the three open-file commands and to the batch-task
        /// provider.
        /// </summary>
        private IEditorService _editorService;

        /// <summary>
        /// Null until OnViewsLoaded runs; each later views-loaded event replaces it with a fresh
        /// list, which drops any action added through AddAction.
        /// </summary>
        private List<MenuControlActionModel> _actionsList;
        /// <summary>
        /// Null until the views load; GetBatchTasks checks for that before using it.
        /// </summary>
        private BatchTaskActionsProvider _batchTaskActionsCreator;
       

        #endregion
        #region ctor

        public WonderlandActionService(ILanguageCloudService languageCloudService,
            IEventAggregator eventAggregator,
            IStudio studio,
            IOpenFileExecuterFactory openFilesExecuterProvider,
            IOpenFilesValidator openFilesValidator,
            IMessageService messageService,
            IJobService jobService,
            IOpenProjectServices openProjectServices,
            IUIPackageOpener uIPackageOpener)
        {
            _eventAggregator = eventAggregator;
            _languageCloudService = languageCloudService;
            _studio = studio;
            _openFilesExecuterProvider = openFilesExecuterProvider;
            _openFilesValidator = openFilesValidator;
            _messageService = messageService;
            _jobService = jobService;
            _openProjectServices = openProjectServices;
            _uIPackageOpener = uIPackageOpener;

            // Only the subscriptions happen at construction; the services the actions need are
            // resolved later from the window that is active when the views-loaded event arrives.
            SetupObservers();
        }

        #endregion

        #region private methods

        private void SetupObservers()
        {
            // The views-loaded handler does the real setup, so nothing else in the class is usable
            // before this event is published.
            _eventAggregator.GetEvent<ViewsLoadedEvent>().Subscribe(OnViewsLoaded);
            _eventAggregator.GetEvent<SwitchToProjectsViewEvent>().Subscribe(OnSwitchToProjectsView);
        }

        private void OnViewsLoaded(ViewsLoadedEvent viewsLoaded)
        {
            // Both services come from the service context of the window that is active at the time
            // the event fires.
            _editorService = _studio.ActiveWindow.ServiceContext.GetService<IEditorService>();
            _projectManagementService = _studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>();

            _licensingService = GlobalServices.LicensingService;

            // The wizard data builder and factory are created here and handed to the batch-task
            // provider, together with the editor and message services.
            var batchProcessingWizardDataBuilder =
                new BatchProcessingWizardDataBuilder(_languageCloudService, _projectManagementService, _messageService, _jobService);
            var batchProcessingWizardFactory = new BatchProcessingWizardFactory(_projectManagementService);
            _batchTaskActionsCreator = new BatchTaskActionsProvider(_eventAggregator, _editorService, _messageService, 
                                                                    batchProcessingWizardDataBuilder, batchProcessingWizardFactory, _studio);
            // Built last on purpose: the commands capture _licensingService,
            // _projectManagementService and _editorService, which are set just above, and building
            // the list earlier would give them null services.
            _actionsList = InitializeActionList();
        }

        public bool AddAction(MenuControlActionModel model)
        {
            // Before the views load, _actionsList is null; the exception from Add is caught and
            // reported as false instead of reaching the caller.
            try
            {
                _actionsList.Add(model);
            }
            catch (Exception) { return false; }
            return true;
        }

        public List<MenuControlActionModel> GetActionsList()
        {
            // Returns the live list rather than a copy, so changes made by one caller are seen by
            // the next; null before the views load.
            return _actionsList;
        }

        public List<MenuControlActionModel> GetBatchTasks(IProject project)
        {
            // Until the provider exists, callers get a new empty list instead of null, so they can
            // iterate without a check.
            return _batchTaskActionsCreator != null ? _batchTaskActionsCreator.GetActionsModels(project) : new List<MenuControlActionModel>();
        }

        #endregion

        public event EventHandler SelectedFilesChanged;
        public event EventHandler SelectedProjectChanged;
        private void OnSwitchToProjectsView(SwitchToProjectsViewEvent switchToProjectsViewEvent)
        {
            // Looks the view up by the key "ProjectsView"; the null check leaves the active view
            // unchanged when the lookup yields nothing.
            var activeView = _studio.ActiveWindow.ServiceContext.Window.Views["ProjectsView"];
            if(activeView!=null)
                _studio.ActiveWindow.ServiceContext.Window.ActiveView = activeView;
        }

        /// <summary>
        /// Each entry pairs an icon and a display name, both looked up by the same ActionNames key,
        /// with a command and an IsFor value of Project, File or Single.
        /// </summary>
        private List<MenuControlActionModel> InitializeActionList()
        {
            // The Translate, Review and SignOff entries differ only in the WorkflowStage given to
            // OpenFileCommand; several Single entries carry a DisabledBatchTaskCommand instead of
            // a working command.
            return new List<MenuControlActionModel>
            {
                new MenuControlActionModel
                {
                    // The icon key is the enum name as a string, and the explicit cast throws at
                    // list creation if the stored resource is not a DrawingImage.
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.LocalProject.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.LocalProject],
                    Command = new NewProjectCommand(_licensingService, _projectManagementService),
                    IsFor = IsFor.Project
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.OpenProject.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.OpenProject],
                    Command = new OpenProjectCommand(_studio, _openProjectServices),
                    IsFor = IsFor.Project
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.OpenPackage.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.OpenPackage],
                    Command = new OpenPackageCommand(_uIPackageOpener),
                    IsFor = IsFor.Project
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.Translate.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.Translate],
                    Command = new OpenFileCommand(_eventAggregator, WorkflowStage.Translation, _editorService, _openFilesValidator, _openFilesExecuterProvider),
                    IsFor = IsFor.File
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.Review.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.Review],
                    Command = new OpenFileCommand(_eventAggregator, WorkflowStage.Review, _editorService, _openFilesValidator, _openFilesExecuterProvider),
                    IsFor = IsFor.File
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.SignOff.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.SignOff],
                    Command = new OpenFileCommand(_eventAggregator, WorkflowStage.SignOff, _editorService, _openFilesValidator, _openFilesExecuterProvider),
                    IsFor = IsFor.File
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.ProjectSettings.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.ProjectSettings],
                    Command = new OpenProjectSettingsCommand(_projectManagementService),
                    IsFor = IsFor.Single
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.CompleteProject],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.CompleteProject],
                    Command = new DisabledBatchTaskCommand(),
                    IsFor = IsFor.Single
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.RevertToInProgress],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.RevertToInProgress],
                    Command = new DisabledBatchTaskCommand(),
                    IsFor = IsFor.Single
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.OpenProjectFolder.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.OpenProjectFolder],
                    Command = new OpenContainingFolderCommand(new ProcessStarter(), _projectManagementService),
                    IsFor = IsFor.Single
                },

                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.CreateProjectTemplate.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.CreateProjectTemplate],
                    Command = new CreateProjectTemplateCommand(_projectManagementService),
                    IsFor = IsFor.Single
                },

                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.CreateReturnPackage.ToString()],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.CreateReturnPackage],
                    Command = new CreateReturnPackageCommand(_projectManagementService),
                    IsFor = IsFor.Single
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.PublishProject],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.PublishProject],
                    Command = new DisabledBatchTaskCommand(),
                    IsFor = IsFor.Single
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.UnpublishProject],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.UnpublishProject],
                    Command = new DisabledBatchTaskCommand(),
                    IsFor = IsFor.Single
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.SaveToCloud],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.SaveToCloud],
                    Command = new DisabledBatchTaskCommand(),
                    IsFor = IsFor.Single
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.CreateProjectPackage],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.CreateProjectPackage],
                    Command = new DisabledBatchTaskCommand(),
                    IsFor = IsFor.Single
                },
                new MenuControlActionModel
                {
                    Icon = (DrawingImage)ActionsHelper.WonderlandIconsRD[ActionNames.RemoveProject],
                    ActionName = ActionsHelper.ActionPairDictionary[ActionNames.RemoveProject],
                    Command = new DisabledBatchTaskCommand(),
                    IsFor = IsFor.Single
                }
            };
        }
    }
}
