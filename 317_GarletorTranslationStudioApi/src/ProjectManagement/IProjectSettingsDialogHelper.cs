/*
 * Shows a project's settings dialog. The caller passes in the project, both services and the
 * delegate that configures the dialog.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public interface IProjectSettingsDialogHelper
    {
        void Show(IProject project, IProjectManagementService service,
            IServerProjectService serverProjectService, ConfigureProjectSettingsDialogDelegate configureProjectSettingsDialog);
    }
}
