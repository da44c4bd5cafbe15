using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Represents a wizard page containing a job control.
	/// </summary>
	/// <typeparam name="TWizardData">The type of data passed to the wizard (IWizardData parameter).</typeparam>
	public abstract class AbstractJobWizardPage<TWizardData> : AbstractFinalWizardPage<TWizardData>, IJobWizardPage<TWizardData> where TWizardData : IWizardData
	{
		#region Private fields

		private IJobWizardPageControl _control;
	    private ICompoundJob _job;

		#endregion

		/// <summary>
		/// Starts the job.
		/// </summary>
		/// <param name="jobService"></param>
		/// <returns>A job which can be controlled by an IJobWizardControl.</returns>
		public abstract ICompoundJob Start(IJobService jobService);

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractJobWizardPage{TWizardData}"/> class.
		/// </summary>
		protected AbstractJobWizardPage()
		{
		}

		#region IJobWizardPage implementation

		/// <summary>
		/// Restarts the job (if something went wrong).
		/// </summary>
		/// <remarks>
		/// Jobs cannot be shared between pages - a page can execute only one job, more can be executed as a task sequence.
		/// If the job is to be restarted outside of the OnShow method, use this method.
		/// The new job then replaces the current one on the job control.
		/// </remarks>
		public void Restart()
		{
			// Unsubscribing the old job first keeps a late Finished event from that job from
			// recomputing the buttons against the replacement job.
			if (_job != null)
			{
				_job.Finished -= Job_Finished;
			}
			_job = Start(GlobalServices.JobService);
			// The control is pointed at the new job before subscribing, so a finish notification
			// always finds the control already showing that job.
			JobWizardPageControl.Job = _job;
			_job.Finished += Job_Finished;
			// Buttons are recomputed at once because a job that finishes before subscription never
			// raises Finished here.
			UpdateEnabled();
		}

		/// <summary>
		/// Retrieves a job for the current page.
		/// </summary>
		public IJob Job
		{
			get { return _job; }
		}

		#endregion

		/// <summary>
		/// Allows the user of the job page to substitute the default job control.
		/// </summary>
		/// <returns>A job control.</returns>
		protected virtual IJobWizardPageControl CreateJobWizardPageControl()
		{
			return StudioPluginManager.Resolve<IJobWizardPageControl>();
		}

		/// <summary>
		/// Returns the control containing the wizard page user interface.
		/// </summary>
		/// <returns>A wizard page user interface.</returns>
		public override IWizardControl GetControl()
		{
			return JobWizardPageControl.Control;
		}

		/// <summary>
		/// Called when the wizard page is being shown.
		/// </summary>
		/// <param name="first">True if this is the first time the page is being displayed, false otherwise.</param>
		/// <param name="back">True if the wizard was moved backwards to this page, false if it was moved forwards, or if this is the first page.</param>
		public override void OnShow(bool first, bool back)
		{
			// Going back leaves the existing job and its results in place; only a forward move or
			// first display starts a fresh job.
			if (!back)
			{
				_job = Start(GlobalServices.JobService);
				JobWizardPageControl.Job = _job;
				_job.Finished += Job_Finished;
				UpdateEnabled();
			}
		}

        /// <summary>
        /// Called when the "Finish" button is clicked.
        /// </summary>
		/// <returns>False if the user cancelled the action, true if the page is ok with being closed.</returns>
		public override bool OnFinish()
        {
            return true;
        }

        /// <summary>
        /// Called when the wizard is cancelled.
        /// </summary>
        /// <returns>False if the user cancelled the action, true if the page is ok with being closed.</returns>
        public override bool OnCancel()
        {
            // Cancel is two-step while work is pending: the first press cancels the job and keeps
            // the wizard open; once the job is no longer Running or Scheduled, a later press
            // closes it. This assumes OnShow or Restart has already set a job.
            if (_job.Status == JobStatus.Running || _job.Status == JobStatus.Scheduled)
            {
                _job.Cancel();
			    UpdateEnabled();
			    return false;
            }

			return true;
        }

        private void UpdateEnabled()
        {
		    // Cancel stays enabled while the job is pending and after it was cancelled or failed,
		    // so the user can always leave; it is disabled only after a successful completion,
		    // when Finish takes over.
		    CanCancel = _job != null && ((_job.Status == JobStatus.Running || _job.Status == JobStatus.Scheduled) || _job.Status == JobStatus.Cancelled || _job.Status == JobStatus.Failed);
		    CanFinish = _job != null && (_job.Status == JobStatus.Completed);
		    // Back is allowed only once the job is finished without completing, so a failed or
		    // cancelled run can be retried by going back and forward.
		    CanBack = _job != null && (_job.IsFinished && (_job.Status != JobStatus.Completed));
        }

		/// <summary>
		/// If there is no job control, creates one.
		/// </summary>
		/// <returns></returns>
		protected IJobWizardPageControl JobWizardPageControl
		{
			get
			{
				if (_control == null)
				{
					// Created lazily on first use so a subclass override of
					// CreateJobWizardPageControl can rely on its own constructor having run.
					_control = CreateJobWizardPageControl();

					if (_control == null)
					{
						throw new StudioException(@"CreateJobWizardControl returned null.");
					}
				}

				return _control;
			}
		}

		private void Job_Finished(IJob job)
		{
			UpdateEnabled();
			// Each job raises Finished to this page at most once; Restart and OnShow subscribe
			// again for the next job.
			_job.Finished -= Job_Finished;
		}

		/// <summary>
		/// Frees resources.
		/// </summary>
		public override void Dispose()
		{
			// Only the UI is disposed; a job still running is left as it is.
			_control?.Control.Dispose();
		}
	}
}
