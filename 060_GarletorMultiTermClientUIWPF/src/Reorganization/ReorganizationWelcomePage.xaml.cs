/*
 * First wizard page, bound to the shared WizardData. Next opens the progress page with the same
 * data and relays its result. Cancel returns Canceled straight away.
 */
using System.Windows;
using System.Windows.Navigation;
namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization {
    public partial class ReorganizationWelcomePage : PageFunction<WizardResult> {
        public ReorganizationWelcomePage(WizardData wizardData) {
            InitializeComponent();
            DataContext = wizardData;
        }
        private void nextButton_Click(object sender, RoutedEventArgs e) {
            var wizardPage = new ReorganizationProgressPage((WizardData)DataContext);
            wizardPage.Return += wizardPage_Return;
            NavigationService.Navigate(wizardPage);
        }
        private void cancelButton_Click(object sender, RoutedEventArgs e) {
            OnReturn(new ReturnEventArgs<WizardResult>(WizardResult.Canceled));
        }
        /// <summary>
        /// The progress page's result is passed on unchanged, so the launcher sees the outcome of
        /// the last page.
        /// </summary>
        private void wizardPage_Return(object sender, ReturnEventArgs<WizardResult> e) {
            OnReturn(e);
        }
    }
}
