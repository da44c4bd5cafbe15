/*
 * A wizard page that runs a compound job and drives its navigation buttons from the job's status.
 * OnShow (forward only) and Restart get the job from the abstract Start with the global job
 * service. They hand the job to a lazily created control, subscribe to Finished, and recompute
 * CanCancel, CanNext and CanBack. Finished triggers the same recomputation. OnCancel cancels a
 * running or waiting job instead of letting the cancel go ahead.
 */
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
	public abstract class AbstractJobInternalWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData>,
		IJobWizardPage<TWizardData>
		where TWizardData : IWizardData
	{
		private IJobWizardPageControl _control;
		private ICompoundJob _job;
		#region IJobWizardPage Members

		protected AbstractJobInternalWizardPage()
		{
		}

		public abstract ICompoundJob Start(IJobService jobService);

		public void Restart()
		{
			if (_job != null)
			{
				// Unsubscribing the old job stops its Finished event from updating the buttons
				// after the new job replaces it.
				_job.Finished -= Job_Finished;
			}

			_job = Start(GlobalServices.JobService);
			JobWizardPageControl.Job = _job;
			_job.Finished += Job_Finished;
			UpdateEnabled();
		}

		public IJob Job
		{
			get { return _job; }
		}
		#endregion

		#region Public Methods
		protected virtual IJobWizardPageControl CreateJobWizardPageControl()
		{
			return StudioPluginManager.Resolve<IJobWizardPageControl>();
		}

		public override IWizardControl GetControl()
		{
			return JobWizardPageControl.Control;
		}

		public override void OnShow(bool first, bool back)
		{
			// Returning to this page with Back keeps the existing job and its state rather than
			// starting another.
			if (!back)
			{
				_job = Start(GlobalServices.JobService);
				JobWizardPageControl.Job = _job;
				_job.Finished += Job_Finished;
				UpdateEnabled();
			}
		}

		public override bool OnCancel()
		{
			if (_job.Status == JobStatus.Running || _job.Status == JobStatus.Waiting)
			{
				_job.Cancel();
				UpdateEnabled();
				// The first call requests cancellation and returns false. A later call, after the
				// job has stopped, returns true.
				return false;
			}

			return true;
		}
		#endregion

		#region Private Methods
		private void UpdateEnabled()
		{
			// Example: a running job enables only Cancel. A completed job enables only Next. A
			// failed job whose IsFinished is true enables Cancel and Back.
			CanCancel = _job != null && (_job.Status == JobStatus.Running || _job.Status == JobStatus.Waiting ||
										 _job.Status == JobStatus.Cancelled || _job.Status == JobStatus.Failed);
			CanNext = _job != null && (_job.Status == JobStatus.Completed);
			CanBack = _job != null && _job.IsFinished && _job.Status != JobStatus.Completed;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Created on first access through the overridable factory. A null result throws, so
		/// callers can rely on a non-null control.
		/// </summary>
		protected IJobWizardPageControl JobWizardPageControl
		{
			get
			{
				if (_control == null)
				{
					_control = CreateJobWizardPageControl();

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
		#endregion

		public override void Dispose()
		{
			// Disposes the control only if it was ever created; the job itself is left untouched.
			_control?.Control.Dispose();
		}
	}
}
