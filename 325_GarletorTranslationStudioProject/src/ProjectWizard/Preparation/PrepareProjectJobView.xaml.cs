/*
 * Shows a preparation job's name, percent complete and status text, and follows the job through
 * its StatusChanged and Finished events. Setting Job moves both subscriptions from the old job to
 * the new one and draws the new job at once. Handlers queue the redraw on the view's dispatcher
 * rather than drawing in the event.
 */
using System.Windows.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Preparation
{
	/// <summary>
	/// The progress of the job that prepares the new project: its name, how far it got and its status.
	/// </summary>
	public partial class PrepareProjectJobView : UserControl, IWizardControl, IJobWizardPageControl
	{
		private IJob _job;

		public PrepareProjectJobView()
		{
			InitializeComponent();
		}

		public IJob Job
		{
			get => _job;
			set
			{
				if (_job != null)
				{
					_job.StatusChanged -= Job_Changed;
					_job.Finished -= Job_Changed;
				}
				_job = value;
				if (_job != null)
				{
					_job.StatusChanged += Job_Changed;
					_job.Finished += Job_Changed;
					JobName.Text = _job.Name;
					Show();
				}
			}
		}

		public IWizardControl Control => this;

		public void Dispose()
		{
			// Setting Job to null unsubscribes from the current job, so the job no longer calls
			// back into a disposed view.
			Job = null;
		}

		private void Job_Changed(IJob job)
		{
			Dispatcher.BeginInvoke(Show);
		}

		private void Show()
		{
			Progress.Value = _job.PercentComplete;
			// A job's exception message comes first, then its status message, then the name of its
			// status value.
			Status.Text = _job.Exception != null ? _job.Exception.Message : (_job.StatusMessage ?? _job.Status.ToString());
		}
	}
}
