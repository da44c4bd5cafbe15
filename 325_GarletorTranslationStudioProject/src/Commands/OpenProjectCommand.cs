using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;
using MenuControlComboBox = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace Garletor.TranslationStudio.ProjectManagement.Commands
{
    /// <summary>
    /// Opens a local project through the open-project services. Availability depends only on the
    /// license.
    /// </summary>
    public class OpenProjectCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IOpenProjectServices _openProjectServices;

        public OpenProjectCommand(IOpenProjectServices openProjectServices)
        {
            _openProjectServices = openProjectServices;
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
                return new ManagerCommandInfo(ActionNames.OpenProject.ToString(),
                         StringResources.OpenProjectCommand_Name,
                         StringResources.OpenProjectCommand_ToolTip,
                         4,
                         MenuControlComboBox.IsFor.Both);
            }
        }
        #endregion

        /// <summary>
        /// Determines whether this instance can execute, i.e. whether the license allows opening local projects.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        ///     <c>true</c> if this instance can execute the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(object parameter)
        {
            return LicenseUtils.AllowOpenLocalProject;
        }

        /// <summary>
        /// Opens a project.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override void Execute(object parameter)
        {
            // No selection is involved, so the services decide which project gets opened.
            _openProjectServices.OpenProject();
        }
    }
}
