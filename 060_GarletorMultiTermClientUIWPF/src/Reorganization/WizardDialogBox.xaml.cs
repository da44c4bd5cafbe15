/*
 * Window hosting the reorganization wizard. It stores the current UI culture in a fresh
 * WizardData, navigates to the launcher and turns the wizard's result into a DialogResult.
 */
using System.Threading;
namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization {
    public class WizardDialogBox : NavigationWindow {
        public WizardData WizardData => _WizardData;
        private WizardData _WizardData = new WizardData();
        public WizardDialogBox() {
            InitializeComponent();
            _WizardData.Culture = Thread.CurrentThread.CurrentUICulture;
            var wizardLauncher = new WizardLauncher(_WizardData);
            wizardLauncher.WizardReturn += wizardLauncher_WizardReturn;
            Navigate(wizardLauncher);
        }
        void wizardLauncher_WizardReturn(object sender, WizardReturnEventArgs e) {
            _WizardData = e.Data as WizardData;
            // Only an unset DialogResult is assigned, and it is true only for Finished.
            if (DialogResult == null) {
                DialogResult = e.Result == WizardResult.Finished;
            }
        }
    }
}
