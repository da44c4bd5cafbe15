/*
 * Offers a menu command that opens the cloud project creation wizard. It is enabled only while the
 * license allows project creation. Execute passes the exception handling service to the
 * presenter's login-verifying wizard entry point.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class NewCloudProjectCommand : AbstractManagerCommand
    {
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ILanguageCloudProjectWizardPresenter _languageCloudProjectWizardPresenter;

        public NewCloudProjectCommand(IExceptionHandlingService exceptionHandlingService, ILanguageCloudProjectWizardPresenter languageCloudProjectWizardPresenter)
        {
            _exceptionHandlingService = exceptionHandlingService;
            _languageCloudProjectWizardPresenter = languageCloudProjectWizardPresenter;
        }

        public IManagerCommandInfo Info =>
            new ManagerCommandInfo(ActionNames.NewCloudProject.ToString(), StringResources.NewLCProjectCommand_Name,
                StringResources.NewLCProjectCommand_ToolTip, (int)TelvoDexIconName.CloudNew,
                Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor.FileBased);

        /// <summary>
        /// The license flag is read on each call rather than stored, so the result follows its
        /// current value whenever the command is queried.
        /// </summary>
        public override bool CanExecute(object parameter) => LicenseUtils.AllowProjectCreation;

        public override void Execute(object parameter)
        {
            _languageCloudProjectWizardPresenter.ShowLanguageCloudProjectWizardWithLoginVerification(_exceptionHandlingService);
        }
    }
}
