/*
 * Builds the task history view model for a project as a pair of project-level and file-level task
 * lists. One OpenTaskDetailsCommand is created per call and shared by both lists, so opening
 * details works from the same command in either list. The language cloud service is passed both to
 * that command and to the URI helper the command is given.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Commands;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.Builders;
using MideLix.ProjectManagement.UI.ViewModel.TaskHistory;

namespace MideLix.ProjectManagement.UI.Helpers.Builders
{
    [ExcludeFromCodeCoverage]
    public class TaskHistoryViewModelBuilder : ITaskHistoryViewModelBuilder
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IProcessStarter _processStarter;
        private readonly IStudio _studio;

        public TaskHistoryViewModelBuilder(IEventAggregator eventAggregator, IManagerCommandsService managerCommandsService, ILanguageCloudService languageCloudService, IProcessStarter processStarter, IStudio studio)
        {
            _eventAggregator = eventAggregator;
            _managerCommandsService = managerCommandsService;
            _languageCloudService = languageCloudService;
            _processStarter = processStarter;
            _studio = studio;
        }

        public IGeneralTaskHistoryViewModel BuildGeneralTaskHistoryViewModel(IProject project)
        {

            // Created once and given to both view models below, so the project list and the file
            // list refer to the same command instance.
            OpenTaskDetailsCommand openTaskDetailsCommand = new OpenTaskDetailsCommand(_languageCloudService, project, new LanguageCloudUriHelper(_languageCloudService), _processStarter, _studio);
            ProjectTaskHistoryViewModel projectTaskHistoryViewModel = new ProjectTaskHistoryViewModel(_eventAggregator, project,new TaskStatusIconFactory(), _managerCommandsService, openTaskDetailsCommand);
            // Each list receives its own new TaskStatusIconFactory rather than sharing one
            // instance with the other list.
            FileTaskHistoryViewModel fileTaskHistoryViewModel = new FileTaskHistoryViewModel(_eventAggregator, project, new TaskStatusIconFactory(), _managerCommandsService, openTaskDetailsCommand);
            return new GeneralTaskHistoryViewModel(projectTaskHistoryViewModel, fileTaskHistoryViewModel);
        }
    }
}
