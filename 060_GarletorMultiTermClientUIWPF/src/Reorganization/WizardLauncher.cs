/*
 * Root page function of the wizard. When started, it opens the welcome page with the shared
 * WizardData. When that page returns, it raises WizardReturn with the result and the data, then
 * ends itself. WizardReturnEventArgs simply pairs those two values.
 */
using System;
using System.Windows.Navigation;
namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization {
    /// <summary>
    /// Launches the wizard.
    /// </summary>
    public class WizardLauncher : PageFunction<WizardResult> {
        public delegate void WizardReturnEventHandler(object sender, WizardReturnEventArgs e);
        public event WizardReturnEventHandler WizardReturn;
        private WizardData _WizardData = new WizardData();
        public WizardLauncher(WizardData wizardData) {
            _WizardData = wizardData;
        }
        protected override void Start() {
            base.Start();
            // KeepAlive keeps this instance in the navigation journal, so its Return handler and
            // data survive while later pages are shown.
            KeepAlive = true;
            var start = new ReorganizationWelcomePage(_WizardData);
            start.Return += wizardPage_Return;
            NavigationService.Navigate(start);
        }
        public void wizardPage_Return(Object sender, ReturnEventArgs<WizardResult> e) {
            if (WizardReturn != null) {
                WizardReturn(this, new WizardReturnEventArgs(e.Result, _WizardData));
            }
            // Listeners get the result first. OnReturn(null) then ends this page function without
            // a result of its own.
            OnReturn(null);
        }
    } // class WizardLauncher
    public class WizardReturnEventArgs {
        public WizardReturnEventArgs(WizardResult result, Object data) {
            this.result = result;
            this.data = data;
        }
        public WizardResult Result => result;
        public Object Data => data;

        private WizardResult result;
        private Object data;
    }
}
