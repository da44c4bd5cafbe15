/*
 * Exposes package opening as a manager command that is always enabled. On execution it delegates
 * everything to the injected opener and ignores the command parameter.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.Commands
{
    public class OpenPackageCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IUIPackageOpener _uIPackageOpener;

        public OpenPackageCommand(IUIPackageOpener uIPackageOpener)
        {
            _uIPackageOpener = uIPackageOpener;
        }

        public IManagerCommandInfo Info => new ManagerCommandInfo(
            ActionNames.OpenPackage.ToString(),
            StringResources.OpenPackageCommand_Name,
            StringResources.OpenPackageCommand_ToolTip,
            5,
            Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor.Project);

        /// <summary>
        /// No state or selection is checked here, unlike in the return-package command, so the
        /// command is enabled at all times.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            _uIPackageOpener.Execute();
        }
    }
}
