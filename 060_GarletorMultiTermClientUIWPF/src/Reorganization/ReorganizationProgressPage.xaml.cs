/*
 * Runs the termbase reorganisation on a background worker once the page loads and feeds the
 * worker's percentages into the progress bar. When the worker ends, the page shows the error
 * message or the report kept in the wizard data, and enables Finish. Cancel and Finish both end
 * the page by returning a wizard result to whoever navigated to it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Navigation;

namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization {
    /// <summary>
    /// The wizard's second page: reorganises (and, as chosen, encrypts) the termbase in the background, shows the
    /// progress and then the report. Cancel stops the encryption between batches.
    /// </summary>
    public partial class ReorganizationProgressPage : PageFunction<WizardResult> {
        /// <summary>
        /// Both flags are needed: BackgroundWorker throws on ReportProgress without the first and
        /// on CancelAsync without the second.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        public ReorganizationProgressPage(WizardData wizardData) {
            InitializeComponent();
            DataContext = wizardData;
            // The wizard data handed to the reorganiser is the same object set as DataContext,
            // which is where the completed handler reads Report.
            _worker.DoWork += (sender, e) => TermbaseReorganizer.DoReorganization(_worker, wizardData);
            _worker.ProgressChanged += (sender, e) => progressBar.Value = e.ProgressPercentage;
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e) {
            // Loaded can fire again when the page is shown again, so work starts only when nothing
            // is running and Finish is still disabled, which means it has not completed before.
            if (!_worker.IsBusy && !finishButton.IsEnabled) {
                _worker.RunWorkerAsync();
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // An exception thrown inside DoWork arrives here as e.Error, and its message is shown
            // instead of the report.
            reportText.Text = e.Error != null ? e.Error.Message : ((WizardData)DataContext).Report;
            cancelButton.IsEnabled = false;
            finishButton.IsEnabled = true;
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e) {
            // While the worker runs, a click only asks it to stop and the page stays open; the
            // worker's completion then enables Finish.
            if (_worker.IsBusy) {
                _worker.CancelAsync();
                return;
            }
            OnReturn(new ReturnEventArgs<WizardResult>(WizardResult.Canceled));
        }

        private void finishButton_Click(object sender, RoutedEventArgs e) {
            OnReturn(new ReturnEventArgs<WizardResult>(WizardResult.Finished));
        }
    }
}
