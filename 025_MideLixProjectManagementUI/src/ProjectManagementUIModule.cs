using System.Collections.ObjectModel;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandService.Notification;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.ViewModel;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Model.Statistics;
using MideLix.ProjectManagement.UI.Services;
using MideLix.ProjectManagement.UI.View;
using MideLix.ProjectManagement.UI.ViewModel;
using MideLix.ProjectManagement.UI.ViewModel.Reports;
using MideLix.ProjectManagement.UI.ViewModel.Statistics;

namespace MideLix.ProjectManagement.UI
{
    /// <summary>
    /// The project manager view's services: its commands (made from the manager commands the modules register), the
    /// sorting and filtering of its projects list, its projects' cards and the details they open (files, reports and statistics) and the feedback the user gives on it.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ProjectManagementUIModule : IModule
    {
        public void Initialize(IContainer container)
        {
            // Singletons: the factory keeps the commands it made, the service the list it built from them when the
            // views loaded, and the sorting service the list's sorting, which the projects list and its menus share.
            container.Register<IManagerCommandsFactory, ManagerCommandsFactory>(Lifestyle.Singleton);
            container.Register<IManagerCommandsService, ManagerCommandsService>(Lifestyle.Singleton);
            container.Register<IProjectSortingService, ProjectSortingService>(Lifestyle.Singleton);
            container.Register<IProjectFilteringService, ProjectFilteringService>(Lifestyle.Transient);
            // One cache of rendered reports for every project's reports tab.
            container.Register<IReportCacheService, ReportCacheService>(Lifestyle.Singleton);
            container.Register<IReportsViewModelBuilder, ReportsViewModelBuilder>(Lifestyle.Transient);
            container.Register<IManagerViewTelemetryService, ManagerViewTelemetryService>(Lifestyle.Singleton);
            // The details' statistics expanders: one of each, following the project and the files selected.
            container.Register<IAnalysisStatisticModelsProvider, AnalysisStatisticModelsProvider>(Lifestyle.Transient);
            container.Register<IConfirmationStatisticModelsProvider, ConfirmationStatisticModelsProvider>(Lifestyle.Transient);
            container.Register<IPieChartHelper, PieChartHelper>(Lifestyle.Transient);
            container.Register<IAnalysisStatisticsViewModel, AnalysisStatisticsViewModel>(Lifestyle.Singleton);
            container.Register<IConfirmationStatisticsViewModel, ConfirmationStatisticsViewModel>(Lifestyle.Singleton);
            // The details the projects' cards open: their files lists, sorted as the user sorted last, beside the
            // expanders they share (the project's details, its statistics). The files list's rows and the details are a
            // local project's; the project server's (326) are for its projects: its details provider factory joins the
            // collection, and its rows' factory is the one the rows' strategy takes (a local one for other projects).
            container.AppendCollection<Garletor.TranslationStudio.Common.Interfaces.IProjectDetailsProviderFactory, LocalProjectDetailsProviderFactory>();
            container.Register<IProjectDetailsProviderFactoryStrategy, ProjectDetailsProviderFactoryStrategy>(Lifestyle.Transient);
            container.Register<IProjectDetailsExpanderViewModel, ProjectDetailsExpanderViewModel>(Lifestyle.Singleton);
            container.Register<IManagerFolderStructureViewModel, ViewModel.ManagerFolderStructure.ManagerFolderStructureViewModel>(Lifestyle.Singleton);
            container.Register<IExpandersViewModel, ExpandersViewModel>(Lifestyle.Singleton);
            container.Register<ICollectionHelper, CollectionHelper>(Lifestyle.Transient);
            container.Register<IProjectDataGridItemFactoryStrategy, ProjectDataGridItemFactoryStrategy>(Lifestyle.Transient);
            container.Register<IProjectDetailViewModelBuilder, ProjectDetailViewModelBuilder>(Lifestyle.Transient);
            container.Register<IProjectCardViewModelBuilder, ProjectCardViewModelBuilder>(Lifestyle.Transient);
            // The manager view (shown while the user has it on) and its part: the projects list, its general
            // notifications those of the program's notifications service, files dropped on it opened as projects.
            container.Register<IGeneralNotificationsViewModel>(() => new NotificationsViewModel(
                new ObservableCollection<IGroupNotification>(container.GetInstance<INotificationsService>().GroupNotifications)), Lifestyle.Singleton);
            container.Register<IDragDropFileOpeningStrategy, DragDropFileOpeningStrategy>(Lifestyle.Transient);
            container.Register<IProjectsManagerViewViewModel, ProjectsManagerViewViewModel>(Lifestyle.Singleton);
            container.AppendCollection<IView, ManagerView>(Lifestyle.Transient);
            container.AppendDisposableCollection<IViewPart, ProjectsManagerViewPart>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, ProjectsManagerViewPartMetadata>();
            // The add files command (on the project selected) and its window: 318's add files control over the
            // project's files, which the command service keeps while the window shows them.
            container.Register<IAddFilesOrchestratorBuilder, AddFilesOrchestratorBuilder>(Lifestyle.Transient);
            container.Register<IAddFilesCommandService, AddFilesCommandService>(Lifestyle.Singleton);
            container.Register<IFilesCommandsProvider, FilesCommandsProvider>(Lifestyle.Transient);
            container.Register<IFolderCommandsProvider, FolderCommandsProvider>(Lifestyle.Transient);
            container.Register<IAddFilesViewModelCommandsBuilder, AddFilesViewModelCommandsBuilder>(Lifestyle.Transient);
            container.Register<IAddFilesViewModelCommands, AddFilesViewModelCommands>(Lifestyle.Transient);
            container.Register<IAddFilesViewModelBuilder, AddFilesViewModelBuilder>(Lifestyle.Transient);
            container.Register<IAddFilesWindowViewModelBuilder, AddFilesWindowViewModelBuilder>(Lifestyle.Transient);
            container.Register<IAddFilesWindowBuilder, AddFilesWindowBuilder>(Lifestyle.Transient);
            container.AppendCollection<Garletor.TranslationStudio.Api.Common.IManagerCommand, Commands.AddFilesCommand>(Lifestyle.Transient);
            // The files' batch task commands, which start 318's batch processing wizard.
            container.Register<Interfaces.Helpers.BatchCommand.IBatchTaskCommandsProviderBuilder, Helpers.BatchTaskCommand.BatchTaskCommandsProviderBuilder>(Lifestyle.Transient);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
