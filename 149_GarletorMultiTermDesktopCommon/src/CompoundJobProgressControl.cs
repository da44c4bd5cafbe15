/*
 * Lists the jobs of a compound job, one row each with name, status message and percent done, and
 * enables a results button for the selected job once it has finished. Setting CompoundJob moves
 * the StatusChanged subscriptions from the old jobs to the new ones. Every status event refreshes
 * all rows and the button, and is queued to the UI thread when it arrives from another thread.
 * Dispose clears CompoundJob so no job keeps calling into a disposed control.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// Shows the jobs of a compound job as they run: each job's name, status message and, where wanted, how far it
	/// got. The results button (bottom right) tells the selected job's outcome once it has finished.
	/// </summary>
	public class CompoundJobProgressControl : UserControl
	{
		/// <summary>
		/// Each item's Tag holds its IJob; SelectedJob and UpdateItems cast it back.
		/// </summary>
		private readonly ListView _jobsList;
		private readonly ColumnHeader _percentColumn;
		private readonly Button _resultsButton;
		private ICompoundJob _compoundJob;

		public CompoundJobProgressControl()
		{
			_jobsList = new ListView
			{
				View = View.Details,
				FullRowSelect = true,
				HideSelection = false,
				MultiSelect = false,
				Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
				Location = new System.Drawing.Point(0, 0),
				Size = new System.Drawing.Size(400, 160),
			};
			// UpdateItems writes SubItems[1] and [2], so these three columns must match the three
			// texts each item is built with.
			_jobsList.Columns.Add(string.Empty, 180);
			_jobsList.Columns.Add(string.Empty, 160);
			_percentColumn = _jobsList.Columns.Add(string.Empty, 50);
			_jobsList.SelectedIndexChanged += (sender, e) => UpdateResultsButton();

			_resultsButton = new Button
			{
				Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
				Size = new System.Drawing.Size(75, 23),
				Location = new System.Drawing.Point(325, 167),
				Name = "resultsButton",
				Text = StringResources.CompoundJobProgressControl_Results,
				Enabled = false,
				UseVisualStyleBackColor = true,
			};
			_resultsButton.Click += (sender, e) => ShowResults(SelectedJob);

			Size = new System.Drawing.Size(400, 190);
			Controls.Add(_jobsList);
			Controls.Add(_resultsButton);
		}

		public ICompoundJob CompoundJob
		{
			get { return _compoundJob; }
			set
			{
				// The old jobs are unsubscribed first, so they stop refreshing this control after
				// it moves to another compound job.
				if (_compoundJob != null)
				{
					foreach (IJob job in _compoundJob.Jobs)
					{
						job.StatusChanged -= Job_StatusChanged;
					}
				}
				_compoundJob = value;
				_jobsList.Items.Clear();
				if (_compoundJob != null)
				{
					foreach (IJob job in _compoundJob.Jobs)
					{
						_jobsList.Items.Add(new ListViewItem(new[] { job.Name, string.Empty, string.Empty }) { Tag = job });
						job.StatusChanged += Job_StatusChanged;
					}
					if (_jobsList.Items.Count > 0)
					{
						// Selecting the first row lets the results button follow a job right away.
						_jobsList.Items[0].Selected = true;
					}
				}
				// This also runs for null, which leaves the button disabled.
				UpdateItems();
			}
		}

		public bool ShowPercentComplete
		{
			// The percent column is hidden by width 0 rather than removed, so UpdateItems can
			// still write its text.
			get { return _percentColumn.Width > 0; }
			set { _percentColumn.Width = value ? 50 : 0; }
		}

		/// <summary>
		/// Whether the jobs' status messages are listed beside their names.
		/// </summary>
		public bool ShowDetails
		{
			get { return _jobsList.HeaderStyle != ColumnHeaderStyle.None; }
			set { _jobsList.HeaderStyle = value ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None; }
		}

		public IJob SelectedJob
		{
			get { return _jobsList.SelectedItems.Count > 0 ? (IJob)_jobsList.SelectedItems[0].Tag : null; }
		}

		protected Button ResultsButton
		{
			get { return _resultsButton; }
		}

		/// <summary>
		/// The finished job's outcome: its error, or its last status message.
		/// </summary>
		public virtual void ShowResults(IJob job)
		{
			// A null or unfinished job does nothing, which matches the rule that enables the
			// button.
			if (job == null || !job.IsFinished)
			{
				return;
			}
			if (job.Exception != null)
			{
				GlobalServices.MessageService.ShowError(this, job.Exception);
			}
			else
			{
				GlobalServices.MessageService.ShowInformation(this, job.StatusMessage);
			}
		}

		private void Job_StatusChanged(IJob job)
		{
			// Before the handle exists, the rows are updated directly; after it, BeginInvoke
			// queues the refresh without blocking the job's thread.
			if (IsHandleCreated && InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(UpdateItems));
			}
			else
			{
				UpdateItems();
			}
		}

		private void UpdateItems()
		{
			foreach (ListViewItem item in _jobsList.Items)
			{
				IJob job = (IJob)item.Tag;
				item.SubItems[1].Text = job.StatusMessage ?? string.Empty;
				// PercentComplete 42 shows as "42%"; jobs that report no progress show blank.
				item.SubItems[2].Text = job.ReportsProgress ? job.PercentComplete + "%" : string.Empty;
			}
			UpdateResultsButton();
		}

		private void UpdateResultsButton()
		{
			IJob job = SelectedJob;
			_resultsButton.Enabled = job != null && job.IsFinished;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CompoundJob = null;
			}
			base.Dispose(disposing);
		}
	}
}
