using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Packaging.ManualTaskTemplates;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    /// <summary>
    /// Opens the dialog of the manual tasks packages are sent for (the task templates of the projects provider's
    /// workflow); what it adds and removes is kept when the dialog is closed with OK.
    /// </summary>
    internal class ManageManualTaskTemplatesAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IProjectManagementService _projectManagementService;

        public ManageManualTaskTemplatesAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
        }

        public override void Execute()
        {
            using (var dialog = new ManageManualTaskTemplatesDialog(_projectManagementService.ProjectsProvider))
            {
                if (dialog.ShowDialog(_studioWindow.NativeWindow) == DialogResult.OK)
                {
                    dialog.Save();
                }
            }
        }
    }
}
