/*
 * Welcome page view model. It only sets a localized title and a help ID, and holds no state of its
 * own.
 */
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
    public class WelcomeWizardPageViewModel : AbstractWizardPageViewModel<SetupWizardSharedData>
    {
        public WelcomeWizardPageViewModel()
        {
            PageTitle = StringResources.SetupWizard_WelcomePage_Title;
        }

        public override string HelpId => "SetupWizard_WelcomePage";
    }
}
