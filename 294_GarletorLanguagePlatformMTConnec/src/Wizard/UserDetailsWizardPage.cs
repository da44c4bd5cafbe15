/*
 * Wizard page that shows the user details and, in create mode, validates them before leaving. Its
 * control is created on the first GetControl call, which the wizard makes before OnShow, so OnShow
 * and OnNext can rely on _control.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
    public class UserDetailsWizardPage : LiteWizardPage<WizardData, UserDetailsWizardPageControl>
    {
        private const string TandCUrl = "https://community.service.example/studio-tos";
        private UserDetailsWizardPageControl _control;

        public override Control GetControl()
        {
            // Created once and reused when the page is visited again.
            if (_control == null)
            {
                _control = new UserDetailsWizardPageControl(this);
            }
            return _control;
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
            }
        }

        public override bool OnNext()
        {
            // Validation is needed only in create mode, and otherwise leaving always succeeds.
            if (WizardData.CreateMode && !_control.ValidateInput())
            {
                return false;
            }
            return true;
        }

        public override bool OnFinish()
        {
            // Finish applies the same check as Next.
            return OnNext();
        }

        public void ChangeDetails()
        {
        }


        public override void OnShow(bool first, bool back)
        {
            // Next stays disabled, so the page is left through Finish. Outside create mode Cancel
            // is disabled as well.
            CanNext = false;
            CanFinish = false;
            if (!WizardData.CreateMode)
            {
                CanCancel = false;
            }
            CanFinish = true;
            // Refreshes the host buttons so the flags set above take effect.
            Wizard.UpdateButtons();

            // Loads the user data into the control each time the page is shown.
            _control.InitialiseData(WizardData.UserData);
        }

        public void ShowTandCs()
        {
            if (!string.IsNullOrEmpty(TandCUrl))
            {
                // Process.Start hands the link to the shell, which opens it in the default
                // handler.
                Process.Start(TandCUrl);
            }
        }
    }
}
