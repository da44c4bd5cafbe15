/*
 * A user control that follows one IJob at a time. Setting Job moves the StatusChanged subscription
 * from the old job to the new one and redraws. Status events from other threads are moved to the
 * UI thread, and Dispose drops the subscription.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.WinForms
{
    /// <summary>
    /// The page of a job wizard that shows its job running: the job's status message and how far it got.
    /// </summary>
    internal class JobWizardPageControl : UserControl, IJobWizardPageControl, IWizardControl
    {
        private readonly Label _statusLabel;
        private readonly ProgressBar _progressBar;
        private IJob _job;

        public JobWizardPageControl()
        {
            Padding = new Padding(12);
            _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20 };
            _statusLabel = new Label { Dock = DockStyle.Top, AutoEllipsis = true, Height = 24 };
            // Top-docked controls are laid out starting from the last one added, so the label sits
            // above the progress bar.
            Controls.Add(_progressBar);
            Controls.Add(_statusLabel);
        }

        public IJob Job
        {
            get { return _job; }
            set
            {
                // The old job is unhooked first; otherwise it would keep pushing its status onto
                // this page.
                if (_job != null)
                {
                    _job.StatusChanged -= Job_StatusChanged;
                }

                _job = value;
                if (_job != null)
                {
                    _job.StatusChanged += Job_StatusChanged;
                }

                // With a null job this clears the label and empties the bar.
                UpdateStatus();
            }
        }

        public IWizardControl Control
        {
            get { return this; }
        }

        /// <summary>
        /// Jobs report from their own thread; the page shows it on its own.
        /// </summary>
        private void Job_StatusChanged(IJob job)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the refresh without blocking the job's thread; the job's
                // values are read when the refresh runs, not when the event fired.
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
            _progressBar.Style = _job != null && !_job.ReportsProgress ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            // The value is clamped to the bar's default 0–100 range, since Value throws outside
            // Minimum–Maximum: 130 shows 100, and -5 shows 0.
            _progressBar.Value = _job != null ? Math.Max(0, Math.Min(100, _job.PercentComplete)) : 0;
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
