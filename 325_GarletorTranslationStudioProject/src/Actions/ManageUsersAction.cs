/*
 * Shows the user management dialog through the project management service when the command runs.
 * Execute relies entirely on that service, which the constructor receives along with the studio
 * window.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class ManageUsersAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IProjectManagementService _projectManagementService;

        public ManageUsersAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
        }

        public override void Execute()
        {

            _projectManagementService.ShowManageUsersDialog(out IUser u);
        }
    }
}
