/*
 * A project-settings entry that is available only when there is one clear target project. It opens
 * the project settings by running a platform action looked up by a fixed id.
 */
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.TellMeProvider.Options
{
    class ProjectSettingAction : AbstractOptionSettingAction
    {
        private const string ProjectSettingsActionId = "ProjectSettingsAction";

        private readonly IProjectManagementService _projectManagementService;
        private readonly IProjectsViewService _projectsViewService;
        private readonly IActionService _actionService;

        public ProjectSettingAction(IActionService actionService, IProjectManagementService projectManagementService, ISettingsGroup settingsGroup, JsonData jsonData, string categoryName, IProjectsViewService projectsViewService) : base(settingsGroup, jsonData)
        {
            _actionService = actionService;
            _projectManagementService = projectManagementService;
            _projectsViewService = projectsViewService;
            Category = categoryName;
            Description = jsonData.Description;
        }

        public override bool IsAvailable => IsProjectInitialized();

        public override Icon Icon => ImageResources.ProjectSettings;

        protected override void OpenWindow()
        {
            // This call has no null check or exception handling, so a failed lookup surfaces from
            // Execute after the page id is already stored.
            _actionService.GetAction(ProjectSettingsActionId).Execute();
        }

        private bool IsProjectInitialized()
        {
            // No selection with an open current project gives true, and no selection without one
            // gives false. One selection gives true; two or more give false.
            if (_projectsViewService.SelectedProjects.Length == 0)
            {
                return _projectManagementService.CurrentProject != null;
            }

            if (_projectsViewService.SelectedProjects.Length == 1)
            {
                return true;
            }

            return false;
        }
    }
}
