/*
 * A command that opens the Language Cloud project wizard. It carries a default Ctrl+Alt+N shortcut
 * and is gated by the "AllowProjectCreation" licensed feature. Execute passes the exception
 * handling service to the wizard presenter, whose method verifies the login as part of showing the
 * wizard.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    /// <summary>
    /// The three key flags are combined into one default shortcut. The metadata marks the shortcut
    /// as changeable.
    /// </summary>
    [Shortcut(Keys.N | Keys.Control | Keys.Alt)]
    [LicensedFeature("AllowProjectCreation")]
    class NewLanguageCloudProjectAction : AbstractAction
    {
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ILanguageCloudProjectWizardPresenter _languageCloudProjectWizardPresenter;

        public NewLanguageCloudProjectAction(IExceptionHandlingService exceptionHandlingService, 
            ILanguageCloudProjectWizardPresenter languageCloudProjectWizardPresenter)
        {
            _exceptionHandlingService = exceptionHandlingService;
            _languageCloudProjectWizardPresenter = languageCloudProjectWizardPresenter;
        }

        public override void Execute()
        {
            // Login verification is done inside the presenter call, so the action itself does not
            // check login state before running.
            _languageCloudProjectWizardPresenter.ShowLanguageCloudProjectWizardWithLoginVerification(_exceptionHandlingService);
        }
    }
}
