/*
 * Opens the dialog for managing task sequences through the project management service, and Execute
 * only delegates to it. The LicensedFeature attribute ties the action to the
 * AllowCustomTaskSequences license feature.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    [LicensedFeature("AllowCustomTaskSequences")]
    internal class ManageComplexTasksAction : AbstractAction
    {
        private readonly IProjectManagementService _projectManagementService;

        public ManageComplexTasksAction(IProjectManagementService projectManagementService)
        {
            _projectManagementService = projectManagementService;
        }

        public override void Execute()
        {
            _projectManagementService.ShowManageTaskSequencesDialog();
        }
    }
}
