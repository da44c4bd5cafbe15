using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Shows the progress of one scheduled job: its name and icon, a progress bar, the job's status message and a
	/// Cancel button, which becomes Close once the job has ended. When it closes, DialogResult tells how the job
	/// ended: OK when it completed, Abort when it failed and Cancel when it was cancelled.
	/// </summary>
	public class JobProgressDialog : Form
	{
		/// <summary>
		/// When the dialog closes by itself.
		/// </summary>
		public enum AutoHideMode
		{
			/// <summary>The dialog stays open when the job ends, showing the outcome until the user closes it.</summary>
			None,
			/// <summary>As <see cref="None"/>.</summary>
			Never = None,
			/// <summary>The dialog closes when the job completes; a failed or cancelled job stays shown.</summary>
			OnCompletion,
			/// <summary>The dialog closes as soon as the job ends, whatever the outcome.</summary>
			Always,
			/// <summary>When the job has ended, the dialog closes once the application has been idle for 500 ms.</summary>
			FormClosedWhenAppIdleFor500ms
		}

		private const int IdleDelay = 500;

		private IJob _job;
		private bool _finishHandled;
		private Timer _idleTimer;

		private PictureBox _iconBox;
		private Label _nameLabel;
		private Label _statusLabel;
		private ProgressBar _progressBar;
		private Button _cancelButton;

		public JobProgressDialog()
		{
			InitializeComponent();
			AutoHide = AutoHideMode.OnCompletion;
		}

		/// <summary>
		/// When the dialog closes by itself; OnCompletion by default.
		/// </summary>
		public AutoHideMode AutoHide { get; set; }

		/// <summary>
		/// The job shown. Setting it shows the job's current state and follows it from then on.
		/// </summary>
		public IJob Job
		{
			get { return _job; }
			set
			{
				ValidateJob(value);
				if (_job != null)
				{
					_job.StatusChanged -= Job_StatusChanged;
					_job.Finished -= Job_Finished;
				}

				_job = value;
				_finishHandled = false;
				if (_job != null)
				{
					_job.StatusChanged += Job_StatusChanged;
					_job.Finished += Job_Finished;
					Text = _job.Name;
					if (_job.Icon != null)
					{
						_iconBox.Image = _job.Icon.ToBitmap();
					}
					UpdateProgress();
				}
			}
		}

		/// <summary>
		/// Checks a job before the dialog follows it; this dialog needs a job.
		/// </summary>
		protected virtual void ValidateJob(IJob job)
		{
			if (job == null)
			{
				throw new ArgumentNullException(nameof(job));
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// A job that ended before the dialog was shown raised its events too early for the dialog.
			if (_job != null && _job.IsFinished)
			{
				OnJobFinished();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (_idleTimer != null)
			{
				_idleTimer.Stop();
			}
			Application.Idle -= Application_Idle;
			if (_job != null)
			{
				_job.StatusChanged -= Job_StatusChanged;
				_job.Finished -= Job_Finished;
			}
			base.OnFormClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _idleTimer != null)
			{
				_idleTimer.Dispose();
				_idleTimer = null;
			}
			base.Dispose(disposing);
		}

		private void Job_StatusChanged(IJob job)
		{
			RunOnUiThread(UpdateProgress);
		}

		private void Job_Finished(IJob job)
		{
			RunOnUiThread(OnJobFinished);
		}

		private void RunOnUiThread(Action action)
		{
			if (IsDisposed)
			{
				return;
			}

			if (InvokeRequired)
			{
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}

		private void UpdateProgress()
		{
			if (_job == null)
			{
				return;
			}

			_nameLabel.Text = _job.Name;
			if (_job.Status == JobStatus.Cancelling)
			{
				_statusLabel.Text = string.IsNullOrEmpty(_job.StatusMessage)
					? StringResources.JobProgressDialog_Message_Cancelling
					: string.Format(StringResources.JobProgressDialog_MessageWithStatus_Cancelling, _job.StatusMessage);
			}
			else
			{
				_statusLabel.Text = _job.StatusMessage ?? string.Empty;
			}

			if (_job.ReportsProgress)
			{
				_progressBar.Style = ProgressBarStyle.Continuous;
				_progressBar.Value = Math.Max(_progressBar.Minimum, Math.Min(_progressBar.Maximum, _job.PercentComplete));
			}
			else
			{
				_progressBar.Style = ProgressBarStyle.Marquee;
			}
		}

		private void OnJobFinished()
		{
			if (_job == null || _finishHandled || !_job.IsFinished)
			{
				return;
			}
			_finishHandled = true;

			DialogResult result;
			string outcome;
			switch (_job.Status)
			{
				case JobStatus.Completed:
					result = DialogResult.OK;
					outcome = StringResources.JobProgressDialog_Completed;
					break;
				case JobStatus.Cancelled:
					result = DialogResult.Cancel;
					outcome = StringResources.JobProgressDialog_Cancelled;
					break;
				default:
					result = DialogResult.Abort;
					outcome = _job.Exception != null
						? string.Format(StringResources.JobProgressDialog_MessageWithStatus, StringResources.JobProgressDialog_Failed, _job.Exception.Message)
						: StringResources.JobProgressDialog_Failed;
					break;
			}

			_progressBar.Style = ProgressBarStyle.Continuous;
			_progressBar.Value = result == DialogResult.OK ? _progressBar.Maximum : _progressBar.Value;
			_statusLabel.Text = outcome;
			_cancelButton.Text = StringResources.JobProgressDialog_CloseButton;
			_cancelButton.Enabled = true;

			switch (AutoHide)
			{
				case AutoHideMode.Always:
					CloseWith(result);
					break;
				case AutoHideMode.OnCompletion:
					if (result == DialogResult.OK)
					{
						CloseWith(result);
					}
					break;
				case AutoHideMode.FormClosedWhenAppIdleFor500ms:
					_pendingResult = result;
					_idleTimer = new Timer { Interval = IdleDelay };
					_idleTimer.Tick += IdleTimer_Tick;
					Application.Idle += Application_Idle;
					_idleTimer.Start();
					break;
			}
		}

		private DialogResult _pendingResult;

		private void Application_Idle(object sender, EventArgs e)
		{
			// Each idle moment starts the wait again, so the timer only runs out after 500 ms without work.
			if (_idleTimer != null)
			{
				_idleTimer.Stop();
				_idleTimer.Start();
			}
		}

		private void IdleTimer_Tick(object sender, EventArgs e)
		{
			_idleTimer.Stop();
			Application.Idle -= Application_Idle;
			CloseWith(_pendingResult);
		}

		private void CloseWith(DialogResult result)
		{
			DialogResult = result;
			if (!Modal)
			{
				Close();
			}
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			if (_job == null)
			{
				DialogResult = DialogResult.Cancel;
				return;
			}

			if (_job.IsFinished)
			{
				CloseWith(_job.Status == JobStatus.Completed ? DialogResult.OK
					: _job.Status == JobStatus.Cancelled ? DialogResult.Cancel : DialogResult.Abort);
				return;
			}

			if (_job.Status != JobStatus.Cancelling)
			{
				_cancelButton.Enabled = false;
				_job.Cancel();
				UpdateProgress();
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Closing the window while the job runs asks the job to stop; the dialog closes once it has ended.
			if (e.CloseReason == CloseReason.UserClosing && _job != null && !_job.IsFinished)
			{
				e.Cancel = true;
				CancelButton_Click(this, EventArgs.Empty);
			}
			base.OnFormClosing(e);
		}

		private void InitializeComponent()
		{
			_iconBox = new PictureBox();
			_nameLabel = new Label();
			_statusLabel = new Label();
			_progressBar = new ProgressBar();
			_cancelButton = new Button();
			SuspendLayout();

			_iconBox.Location = new Point(12, 12);
			_iconBox.Size = new Size(32, 32);
			_iconBox.SizeMode = PictureBoxSizeMode.Zoom;
			_iconBox.Name = "_iconBox";

			_nameLabel.AutoEllipsis = true;
			_nameLabel.Location = new Point(52, 12);
			_nameLabel.Size = new Size(356, 18);
			_nameLabel.Font = new Font(Font, FontStyle.Bold);
			_nameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_nameLabel.Name = "_nameLabel";

			_statusLabel.AutoEllipsis = true;
			_statusLabel.Location = new Point(52, 34);
			_statusLabel.Size = new Size(356, 36);
			_statusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_statusLabel.Name = "_statusLabel";

			_progressBar.Location = new Point(12, 76);
			_progressBar.Size = new Size(396, 20);
			_progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_progressBar.Name = "_progressBar";

			_cancelButton.Location = new Point(333, 108);
			_cancelButton.Size = new Size(75, 25);
			_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_cancelButton.Text = StringResources.JobProgressDialog_CancelButton;
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Click += CancelButton_Click;

			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(420, 145);
			Controls.Add(_iconBox);
			Controls.Add(_nameLabel);
			Controls.Add(_statusLabel);
			Controls.Add(_progressBar);
			Controls.Add(_cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "JobProgressDialog";
			ResumeLayout(false);
		}
	}
}
