/*
 * Wires the project management feature into the dependency injection container: views, view parts,
 * actions, settings pages, conditions, helpers and the public project API types. Initialize does
 * all of the internal registration, mostly by type mapping, plus one factory that resolves the
 * project management service. RegisterPublicTypes then exposes only IProjectsRegistry to the
 * plugin container, through a delegate that resolves from the internal container. That delegate
 * runs only when a plugin asks for the registry, so Initialize must already have registered
 * IProjectsRegistry by then. MinimumAPIFunctionality and StartServices have empty bodies.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Actions;
using Garletor.TranslationStudio.ProjectManagement.Conditions;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.FilesView;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;
using Garletor.TranslationStudio.ProjectManagement.FilesView.ComandBars;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Workers;
using Garletor.TranslationStudio.ProjectManagement.Helpers;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ProjectOperations;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard;
using Garletor.TranslationStudio.ProjectManagement.PublicAPI;
using Garletor.TranslationStudio.ProjectManagement.ReportsView;
using Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions;
using Garletor.TranslationStudio.ProjectManagement.Services;
using Garletor.TranslationStudio.ProjectManagement.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.Verification;
using MideLix.API.ProjectManagement;
using ISettingsSyncronizer = Garletor.ProjectApi.ISettingsSyncronizer;

namespace Garletor.TranslationStudio.ProjectManagement
{
    /// <summary>
    /// Holds no fields or state of its own; every method works only on the containers passed to it.
    /// It is excluded from code coverage because it contains registration calls and no logic.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ProjectManagementModule : IModule, IPublicExporterModule
    {
        /// <summary>
        /// Registers everything this module contributes into one container. Calls are grouped by
        /// kind, and within each collection they append entries in the order written.
        /// </summary>
        public void Initialize(IContainer container)
        {
            var executingAssembly = typeof(ProjectManagementModule).Assembly;
            
            container.AutoRegisterWindows(this);
            container.RegisterAll<IStudioStartupAction>(executingAssembly);
            // Transient here and on the next two lines: each resolution gets a new command
            // instance rather than a shared one.
            container.RegisterAll<IManagerCommand>(executingAssembly, Lifestyle.Transient);
            container.RegisterAll<IManagerFileMenuBarCommand>(executingAssembly, Lifestyle.Transient);
            container.RegisterAll<IManagerFileMenuCommand>(executingAssembly, Lifestyle.Transient);
            // The language cloud actions' separator (320's cloud actions insert after its id).
            container.RegisterAll<IPluginSeparator>(executingAssembly);
            // Like the other RegisterAll calls, this passes only this module's own assembly, so
            // implementations in other assemblies are not covered by this call.
            container.RegisterAll<ISplashProjectAction>(executingAssembly);
            container.Register<IFilePathValidator, FilePathValidator>();
            container.Register<IOpenProjectServices, OpenProjectServices>();
            container.Register<IProjectSettingsDialogBuilder, ProjectSettingsDialogBuilder>();
            container.Register<IProjectSettingsDialogHelper, ProjectSettingsDialogHelper>();
            container.Register<IProjectOperationsComposer, ProjectOperationsComposer>();
            container.Register<ILocalProjectWizardBuilder, LocalProjectWizardBuilder>();
            // Singleton, so every consumer shares one updater instance and any state it keeps.
            // Other helpers in this block use the container's default lifestyle.
            container.Register<IBackgroundProjectUpdater, InteractiveBackgroundProjectUpdater>(Lifestyle.Singleton);
            // The namespace prefix is kept because the FilesView namespace name is spelled out
            // here rather than imported as a bare type name.
            container.Register<IVisibleFilesProvider, FilesView.VisibleFilesProvider>();
            container.Register<IFolderTreeViewPartController, FolderTreeViewPartController>();
            container.Register<IDefaultFilterManagerProvider, DefaultFilterManagerProvider>();
            container.Register<IFilesViewCommandBarsBuilder, FilesViewCommandBarsBuilder>();
            container.Register<IFileActionsBuildersRepository, FileActionsBuildersRepository>();

            // Views are transient, so each resolution builds a new view. The view parts below are
            // singletons, so any new view works with the same part instances.
            container.AppendCollection<IView, ProjectsView.ProjectsView>(Lifestyle.Transient);
            container.AppendCollection<IView, FilesView.FilesView>(Lifestyle.Transient);
            container.AppendCollection<IView, ReportsView.ReportsView>(Lifestyle.Transient);
            container.Register<ISettingsSyncronizer, SettingsSyncronizer>(Lifestyle.Singleton);
            container.Register<ISetCurrentProjectOperationComposer,SetCurrentProjectOperationComposer>(Lifestyle.Singleton);

            container.AppendDisposableCollection<IViewPart, ProjectsView.ProjectsListViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, ProjectsView.ProjectsListViewPartMetadata>();
            container.AppendDisposableCollection<IViewPart, FilesView.FileListViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, FilesView.FileListViewPartMetadata>();
            container.AppendDisposableCollection<IViewPart, FilesView.FolderTreeViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, FilesView.FolderTreeViewPartMetadata>();
            container.AppendDisposableCollection<IViewPart, FilesView.FileDetailsViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, FilesView.FileDetailsViewPartMetadata>();
            container.AppendDisposableCollection<IViewPart, FilesView.FileAttributesViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, FilesView.FileAttributesViewPartMetadata>();
            container.AppendDisposableCollection<IViewPart, ProjectsView.ProjectDetailsViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, ProjectsView.ProjectDetailsViewPartMetadata>();
            container.AppendDisposableCollection<IViewPart, ProjectsView.ProjectAttributesViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, ProjectsView.ProjectAttributesViewPartMetadata>();
            container.AppendDisposableCollection<IViewPart, ProjectsView.ProjectTaskHistoryViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, ProjectsView.ProjectTaskHistoryViewPartMetadata>();
            container.AppendDisposableCollection<IViewPart, ReportsView.ReportViewPart>(Lifestyle.Singleton);
            // FilesView and ProjectsView both define AnalysisStatisticsViewPart and
            // ConfirmationStatisticsViewPart. The namespace prefix picks the right one and both
            // variants are registered separately.
            container.AppendDisposableCollection<IViewPart, FilesView.AnalysisStatisticsViewPart>(Lifestyle.Singleton);
            container.AppendDisposableCollection<IViewPart, FilesView.ConfirmationStatisticsViewPart>(Lifestyle.Singleton);
            container.AppendDisposableCollection<IViewPart, ProjectsView.AnalysisStatisticsViewPart>(Lifestyle.Singleton);
            container.AppendDisposableCollection<IViewPart, ProjectsView.ConfirmationStatisticsViewPart>(Lifestyle.Singleton);

            // These metadata entries match the five parts appended at 91 to 95, in the same order.
            container.AppendCollection<IViewPartMetadata, ReportsView.ReportViewPartMetadata>();
            container.AppendCollection<IViewPartMetadata, FilesView.AnalysisStatisticsViewPartMetadata>();
            container.AppendCollection<IViewPartMetadata, FilesView.ConfirmationStatisticsViewPartMetadata>();
            container.AppendCollection<IViewPartMetadata, ProjectsView.AnalysisStatisticsViewPartMetadata>();
            container.AppendCollection<IViewPartMetadata, ProjectsView.ConfirmationStatisticsViewPartMetadata>();
            container.Register<IFileTypeCreatorBuilder, FileTypeCreatorBuilder>();

            container.AppendCollection<IAction, DeleteReportAction>();
            container.AppendCollection<IAction, PrintReportAction>();
            container.AppendCollection<IAction, SaveReportAsAction>();

            container.AppendCollection<IAction, CloseProjectAction>();
            container.AppendCollection<IAction, ProjectsView.Actions.OpenContainingFolderAction>();
            container.AppendCollection<IAction, OpenProjectFromListAction>();
            container.AppendCollection<IAction, SetActiveProjectAction>();

            container.AppendCollection<IAction, AddFilesAction>();
            container.AppendCollection<IAction, AddFolderAction>();
            container.AppendCollection<IAction, AddNewFolderAction>();
            container.AppendCollection<IAction, AddReferenceFilesAction>();
            container.AppendCollection<IAction, ChangeFileUsageAction>();
            container.AppendCollection<IAction, FilesView.Actions.OpenContainingFolderAction>();
            container.AppendCollection<IAction, OpenFileExternallyAction>();
            container.AppendCollection<IAction, OpenFileWithAction>();
            container.AppendCollection<IAction, OpenForReviewAction>();
            container.AppendCollection<IAction, OpenForSignOffAction>();
            container.AppendCollection<IAction, OpenForTranslationAction>();
            container.AppendCollection<IAction, QuickAddFilesAction>();
            container.AppendCollection<IAction, RemoveFileAction>();
            container.AppendCollection<IAction, RemoveFolderAction>();
            container.AppendCollection<IAction, RevertToXliffAction>();
            container.AppendCollection<IAction, UpdateFileAction>();

            container.AppendCollection<IAction, CompleteProjectAction>();
            container.AppendCollection<IAction, CreateProjectTemplateAction>();
            container.AppendCollection<IAction, CustomProjectTaskAction>();
            container.AppendCollection<IAction, ManageComplexTasksAction>();
            container.AppendCollection<IAction, ManageCustomersAction>();
            container.AppendCollection<IAction, ManageProjectTemplatesAction>();
            container.AppendCollection<IAction, ManageUsersAction>();
            container.AppendCollection<IAction, NewProjectAction>();
            container.AppendCollection<IAction, OpenProjectAction>();
            container.AppendCollection<IAction, ProjectSettingsAction>();
            container.AppendCollection<IAction, ReactivateProjectAction>();

            // A single action that the blocks above do not group with others.
            container.AppendCollection<IAction, FileListSelectAllAction>();

            // Settings categories are singletons in the disposable collection. Most come as a
            // default-template category followed by a current-project category, for example
            // language directions and start task here.
            container.AppendDisposableCollection<ISettingsPageCategory, DefaultProjectTemplateLanguageDirectionsSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, LanguageDirectionsSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, DefaultProjectTemplateStartTaskSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, ProjectTemplateStartTaskSettingsCategory>(Lifestyle.Singleton);
            // Called between appends to ISettingsPageCategory. No IFilterSettingsPage item is
            // appended in this method; only the collection registration is set up here.
            container.InitCollectionRegistration<IFilterSettingsPage>();
            container.AppendDisposableCollection<ISettingsPageCategory, DefaultStudioFilterAdministratorSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, StudioFilterAdministratorSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, DefaultStudioSubContentFilterAdministratorSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, StudioSubContentFilterAdministratorSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, TranslationQualityAssessmentSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, TranslationQualityAssessmentUserSettingsCategory>(Lifestyle.Singleton);
            // ProjectServerSettingsPageCategory is qualified by its ProjectServerSettings
            // namespace because that namespace is not imported at the top.
            container.AppendDisposableCollection<ISettingsPageCategory, ProjectServerSettings.ProjectServerSettingsPageCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, BatchProcessingSettingsPageCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, DefaultStudioVerificationSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, StudioVerificationSettingsCategory>(Lifestyle.Singleton);
            container.AppendDisposableCollection<ISettingsPageCategory, ProjectSettingsCategory>(Lifestyle.Singleton);
            // Singleton, so all consumers share one projects view service.
            container.Register<IProjectsViewService, ProjectsViewService>(Lifestyle.Singleton);

            // Condition interfaces mapped one-to-one to their implementations with the default
            // lifestyle, one registration per condition type.
            container.Register<IAddFilesCondition, AddFilesCondition>();
            container.Register<IAddFolderCondition, AddFolderCondition>();
            container.Register<IAddNewFolderCondition, AddNewFolderCondition>();
            container.Register<ICanChangeFileTypeCondition, CanChangeFileTypeCondition>();
            container.Register<ISelectedEditableTranslatableFileCondition, SelectedEditableTranslatableFileCondition>();
            container.Register<ISelectedFilesAreRemovableCondition, SelectedFilesAreRemovableCondition>();
            container.Register<ISelectedNativeTargetTranslatableFileCondition, SelectedNativeTargetTranslatableFileCondition>();
            container.Register<ISelectedNonBilingualFileCondition, SelectedNonBilingualFileCondition>();
            container.Register<ISelectedProjectSubFolderCondition, SelectedProjectSubFolderCondition>();
            container.Register<ISelectedSingleTranslatableFileCondition, SelectedSingleTranslatableFileCondition>();

            container.RegisterAll<Platform.Interfaces.CommandBars.IActionMetaData>(typeof(ProjectManagementModule).Assembly);
            container.RegisterAll<Platform.Interfaces.Settings.ISettingsPageCategoryMetadata>(typeof(ProjectManagementModule).Assembly);

            // One worker registration with the default lifestyle.
            container.Register<IRevertToXliffWorker, RevertToXliffWorker>();

            // Executers for completing a project, creating a template and opening project
            // settings.
            container.Register<ICompleteProjectExecuter, CompleteProjectExecuter>();
            container.Register<ICreateProjectTemplateExecuter, CreateProjectTemplateExecuter>();
            container.Register<IOpenProjectSettingsExecuter, OpenProjectSettingsExecuter>();

            // Registers a factory instead of a type mapping. The lambda captures the container and
            // resolves IProjectManagementService only when IProjectAutomationContext is requested.
            // Because it uses an "as" cast, the result is null if that service does not implement
            // IProjectAutomationContext.
            container.Register(() => container.GetInstance<IProjectManagementService>() as IProjectAutomationContext);

            // Fully qualified because the Garletor.ProjectApi.API namespace is not imported. These
            // builders support the public project API used by the registry below.
            container.Register<Garletor.ProjectApi.API.IPublicApiFilesBuilder, PublicApiFilesBuilder>();
            container.Register<Garletor.ProjectApi.API.IPublicApiProjectBuilder, PublicApiProjectBuilder>();
            // This mapping is what the plugin container reaches through RegisterPublicTypes. It
            // uses the default lifestyle, so plugins get whatever instance this registration
            // produces.
            container.Register<IProjectsRegistry, PublicProjectsRegistry>();
        }

        /// <summary>
        /// The body is empty, so calling it has no effect on the container.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
            
        }

        /// <summary>
        /// The body is empty. Nothing is started here, and all work for this module happens in
        /// Initialize.
        /// </summary>
        public void StartServices(IContainer container)
        {
            
        }

        /// <summary>
        /// Only one type crosses from the internal container to plugins here. Plugins therefore
        /// cannot resolve the other registrations in this file directly through this method.
        /// </summary>
        public void RegisterPublicTypes(IContainer internalContainer, IPluginContainer pluginContainer)
        {
            // The delegate defers to the internal container on each plugin request instead of
            // creating an instance now. If IProjectsRegistry were not registered internally, the
            // failure would surface when a plugin resolves it, not here.
            pluginContainer.Register(() => internalContainer.GetInstance<IProjectsRegistry>());
        }
    }
}
