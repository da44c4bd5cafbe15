using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Opens the current project's settings dialog at the page the path names (the categories from the top).
    /// Enabled while there is a current project.
    /// </summary>
    internal abstract class AbstractProjectSettingsAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IProjectManagementService _projectManagementService;

        protected AbstractProjectSettingsAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
        }

        /// <summary>
        /// The ids of the settings categories to open, from the top.
        /// </summary>
        protected abstract string[] Path { get; }

        protected override void OnInit()
        {
            base.OnInit();
            Enabled = _projectManagementService.CurrentProject != null;
            _projectManagementService.CurrentProjectChanged += ProjectManagementService_CurrentProjectChanged;
        }

        private void ProjectManagementService_CurrentProjectChanged(object sender, EventArgs e)
        {
            Enabled = _projectManagementService.CurrentProject != null;
        }

        public override void Execute()
        {
            var project = _projectManagementService.CurrentProject;
            if (project == null)
            {
                return;
            }
            using (var dialog = _projectManagementService.CreateProjectSettingsDialog(project))
            {
                // The path names categories only (the dialog's ActivateSettingsPage takes a page last): the last one
                // becomes the active category, which shows its first page.
                var categories = dialog.SettingsPageCategories;
                foreach (var id in Path)
                {
                    var category = categories[id];
                    if (category == null)
                    {
                        break;
                    }
                    dialog.ActiveSettingsPageCategory = category;
                    categories = dialog.GetInitializedCategory(category).SettingsPageCategories;
                }
                dialog.ShowDialog(_studioWindow.DefaultOwnerWindow);
            }
        }
    }
}
