using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;
using MenuControlComboBox = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace Garletor.TranslationStudio.ProjectManagement.Commands
{
    /// <summary>
    /// Opens the New Project wizard. It depends on the license and never on the selection.
    /// </summary>
    public class NewProjectCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IProjectManagementService _projectManagementService;

        public NewProjectCommand(IProjectManagementService projectManagementService)
        {
            _projectManagementService = projectManagementService;
        }

        #region IManagerCommand Members

        /// <summary>
        /// Gets the manager command's info, contains action name, command name and command tooltip.
        /// Each command implementation must know its action, but not the fully-qualified command name or the tooltip.
        /// </summary>
        public IManagerCommandInfo Info
        {
            get 
            {
                // IsFor.Both is passed to the command info here, unlike the selection-based
                // commands.
                return new ManagerCommandInfo(ActionNames.LocalProject.ToString(), 
                         StringResources.NewProjectCommand_Name, 
                         StringResources.NewProjectCommand_ToolTip,
                         1,
                         MenuControlComboBox.IsFor.Both);
            }
        }
        #endregion

        /// <summary>
        /// Determines whether this instance can execute, i.e. whether the license allows project creation.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        ///     <c>true</c> if this instance can execute the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(object parameter)
        {
            // The value is read on each query, so the command reflects the license at that moment.
            return LicenseUtils.AllowProjectCreation;
        }

        /// <summary>
        /// Creates a new Project - shows the multi-step New Project wizard.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override void Execute(object parameter)
        {
            // Show the multi-step New Project wizard.
            _projectManagementService.ShowProjectWizard(null);
        }
    }
}
