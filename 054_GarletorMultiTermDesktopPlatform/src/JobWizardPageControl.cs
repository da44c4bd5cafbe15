/*
 * Shows a compound job's status message and progress on a wizard page. The Job setter moves the
 * StatusChanged subscription from the old job to the new one and refreshes the label and bar at
 * once. Status events raised off the UI thread are marshalled onto it before the refresh, and
 * Dispose drops the subscription.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// The page of a job wizard that shows the job running: its status message and how far it got.
    /// </summary>
    internal class JobWizardPageControl : UserControl, IJobWizardPageControl, IWizardControl
    {
        private readonly Label _statusLabel;
        private readonly ProgressBar _progressBar;
        private ICompoundJob _job;

        public JobWizardPageControl()
        {
            Padding = new Padding(12);
            _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20 };
            _statusLabel = new Label { Dock = DockStyle.Top, AutoEllipsis = true, Height = 24 };
            Controls.Add(_progressBar);
            Controls.Add(_statusLabel);
        }

        public ICompoundJob Job
        {
            get { return _job; }
            set
            {
                if (_job != null)
                {
                    _job.StatusChanged -= Job_StatusChanged;
                }

                _job = value;
                if (_job != null)
                {
                    _job.StatusChanged += Job_StatusChanged;
                }

                // This also runs when the value is null, which clears the label and resets the bar
                // to 0.
                UpdateStatus();
            }
        }

        public IWizardControl Control
        {
            get { return this; }
        }

        private void Job_StatusChanged(IJob job)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the refresh without blocking the job's thread, and the
                // refresh reads _job rather than the event's argument.
                BeginInvoke(new MethodInvoker(UpdateStatus));
            }
            else
            {
                UpdateStatus();
            }
        }

        private void UpdateStatus()
        {
            _statusLabel.Text = _job != null ? _job.StatusMessage : string.Empty;
            // A job that does not report progress gets a marquee bar, while a null job gets
            // Blocks.
            _progressBar.Style = _job != null && !_job.ReportsProgress ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            // The bar keeps its default 0 to 100 range, so PercentComplete is clamped to it: 130
            // shows 100 and -5 shows 0.
            _progressBar.Value = _job != null ? System.Math.Max(0, System.Math.Min(100, _job.PercentComplete)) : 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _job != null)
            {
                _job.StatusChanged -= Job_StatusChanged;
            }

            base.Dispose(disposing);
        }
    }
}
