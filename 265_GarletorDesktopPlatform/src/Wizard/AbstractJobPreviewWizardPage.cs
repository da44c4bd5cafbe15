using System.Windows.Forms;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using WPF = System.Windows;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// An abstract wizard page that starts a job immediately upon entering an asynchronous job preview control provided
	/// by <see cref="GlobalServices.JobService"/>, and provides the neccesary navigation logic after recieving job events.
	/// </summary>
	/// <remarks>
	/// This is typically used to display progress/status information during a long running process.
	/// </remarks>
	/// <typeparam name="TWizardData">Any class that implements <see cref="IWizardData"/>.</typeparam>
	public abstract class AbstractJobPreviewWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData>, IJobPreviewWizardPage<TWizardData>
		where TWizardData : IWizardData
	{
		IJobWizardPageControl _control;
		ICompoundJob _job;

		/// <summary>
		/// In the implementation start a long running job.
		/// </summary>
		/// <param name="jobService">An instance of the active job service.</param>
		public abstract ICompoundJob Start(IJobService jobService);

		/// <summary>
		/// Constructor
		/// </summary>
		protected AbstractJobPreviewWizardPage()
		{
		}

		/// <summary>
		/// Restarts this job.
		/// </summary>
		public void Restart()
		{
			if (_job != null)
			{
				// Detach from the replaced job so that its late Finished event cannot reset the
				// buttons while the new job runs.
				_job.Finished -= Job_Finished;
			}

			_job = Start(GlobalServices.JobService);
			JobWizardPageControl.Job = _job;
			_job.Finished += Job_Finished;
			UpdateEnabled();
		}

		/// <summary>
		/// Gets the active job instance.
		/// </summary>
		public IJob Job
		{
			get { return _job; }
		}

		/// <summary>
		/// Gets the Control for the wizard page.
		/// </summary>
		/// <returns>
		/// A Control that is displayed for the page.
		/// </returns>
		public override IWizardControl GetControl()
		{
			return JobWizardPageControl.Control;
		}

		/// <summary>
		/// Called when the page becomes visible
		/// </summary>
		/// <param name="first">True when this is the first ever call to Show()
		/// for this page</param>
		/// <param name="back">True when the wizard moved to the page because
		/// the user clicked Back</param>
		public override void OnShow(bool first, bool back)
		{
			// Coming back from a later page keeps the existing job and its results instead of
			// starting again.
			if (!back)
			{
				_job = Start(GlobalServices.JobService);
				JobWizardPageControl.Job = _job;
				_job.Finished += Job_Finished;
				UpdateEnabled();
			}
		}

		/// <summary>
		/// Called when the user clicks Cancel
		/// </summary>
		/// <returns></returns>
		public override bool OnCancel()
		{
			if (_job.Status == JobStatus.Running || _job.Status == JobStatus.Scheduled)
			{
				_job.Cancel();
				UpdateEnabled();
				// The first Cancel on a running or scheduled job only cancels it and keeps the
				// page open; once the job is no longer running or scheduled, Cancel returns true.
				return false;
			}

			return true;
		}

		private void UpdateEnabled()
		{
			// Cancel stays enabled after a cancelled or failed job so the user can still leave; a
			// completed job disables it.
			CanCancel = _job != null && (_job.Status == JobStatus.Running || _job.Status == JobStatus.Scheduled ||
										 _job.Status == JobStatus.Cancelled || _job.Status == JobStatus.Failed);
			CanNext = _job != null && _job.Status == JobStatus.Completed;
			// Back and Finish open only for a finished, completed job; every flag is false before
			// the first job starts.
			CanBack = _job != null && _job.IsFinished && _job.Status == JobStatus.Completed;
			CanFinish = CanBack;
		}

		protected IJobWizardPageControl JobWizardPageControl
		{
			get
			{
				// The control is resolved once and cached, so Dispose only touches a control that
				// was created.
				if (_control == null)
				{
					_control = StudioPluginManager.Resolve<IJobWizardPageControl>();
					if (_control == null)
					{
						throw new StudioException("CreateJobWizardControl returned null.");
					}
				}
				return _control;
			}
		}

		private void Job_Finished(IJob job)
		{
			UpdateEnabled();
		}

		/// <summary>
		/// Disposes the associated  Control for the wizard page
		/// </summary>
		public override void Dispose()
		{
			_control?.Control.Dispose();
		}
	}
}
