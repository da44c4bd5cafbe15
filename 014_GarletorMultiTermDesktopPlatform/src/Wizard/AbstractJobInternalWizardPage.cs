#region Using directives
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
#endregion

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// Class to derive from when creating a page that traces a job for the user. The job is created by
    /// <see cref="Start"/> when the page is shown, stored in the <see cref="Job"/> property, and the
    /// page's buttons are updated whenever the job finishes.
    /// <p>Can only be used on the <see cref="IJobWizard{TWizardData}"/> interface</p>
    /// </summary>
    /// <typeparam name="TWizardData">The data bag type</typeparam>
    /// <see cref="AbstractInternalWizardPage{TWizardData}"/>
    /// <see cref="AbstractJobPreviewWizardPage{TWizardData}"/>
    public abstract class AbstractJobInternalWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData>, IJobWizardPage<TWizardData>
        where TWizardData : IWizardData
    {
        #region private members
        /// <summary>
        /// Created lazily by JobWizardPageControl and null until that is first read; Dispose relies
        /// on this to skip a control that was never built.
        /// </summary>
        private IJobWizardPageControl _control;
        private ICompoundJob _job;

        #endregion
        
        /// <summary>
        /// Conmstruct an instance.
        /// </summary>
        protected AbstractJobInternalWizardPage()
        {
        }

        /// <summary>
        /// Start the job that this pages gets its information from
        /// </summary>
        /// <param name="jobService">Something to start the job with.</param>
        public abstract ICompoundJob Start(IJobService jobService);

        #region IJobWizardPage<T> Members and helpers
        /// <summary>
        /// Call this class from code in the page that has requested a restart.
        /// </summary>
        public void Restart()
        {
            // Detach from the old job before replacing it, so its Finished event no longer reaches
            // this page.
            if(_job != null)
            {
                _job.Finished -= Job_Finished;
            }

            // Start must return a job; the lines below dereference it at once.
            _job = Start(GlobalServices.JobService);
            JobWizardPageControl.Job = _job;
            _job.Finished += Job_Finished;
            // Finished fires only when the job ends, so the buttons for a job that has not ended
            // yet are set here.
            UpdateEnabled();
        }
        /// <summary>
        /// Gets the started <see cref="ICompoundJob"/>. Is null until the job is started in <see cref="OnShow"/>.
        /// </summary>
        public IJob Job
        {
            get
            {
                return _job;
            }
        }
        #endregion

        /// <summary>
        /// Creates the control that displays the job.
        /// </summary>
        /// <returns></returns>
        protected virtual IJobWizardPageControl CreateJobWizardPageControl()
        {
            return InternalUIFactory.Instance.CreateJobWizardPageControl();
        }

        /// <summary>
        /// Returns the <see cref="JobWizardPageControl"/>.
        /// </summary>
        /// <returns></returns>
        public override IWizardControl GetControl()
        {
            return JobWizardPageControl.Control;
        }

        /// <summary>
        /// Starts a new job before the page is being shown to the user.
        /// </summary>
        /// <param name="first">is it the first time the user see's the page</param>
        /// <param name="back">Is it the because the user came back to the page</param>
        public override void OnShow(bool first, bool back)
        {
            // Coming back keeps the existing job and its button state; every other show, first or
            // not, starts a new job.
            if(!back)
            {
                _job = Start(GlobalServices.JobService);
                JobWizardPageControl.Job = (_job);
                _job.Finished += Job_Finished;
                UpdateEnabled();
            }
        }

        /// <summary>
        /// Called when the user has press the cancel button.
        /// </summary>
        /// <returns>False to prevent anymore action.</returns>
        public override bool OnCancel()
        {
            // The page must have been shown first, because _job is read without a null check. A
            // Running or NotStarted job is cancelled and false keeps the wizard open; any other
            // status returns true so the cancel goes ahead.
            if(_job.Status == JobStatus.Running || _job.Status == JobStatus.NotStarted)
            {
                _job.Cancel();
                UpdateEnabled();
                return false;
            }
            return true;
        }

        private void UpdateEnabled()
        {
            if(_job != null)
            {
                // Cancel stays available while the job can still be stopped, and after Cancelled
                // or Failed so the page can be left. It is disabled for every other status,
                // including Completed.
                CanCancel = (_job.Status == JobStatus.Running || 
                             _job.Status == JobStatus.NotStarted || 
                             _job.Status == JobStatus.Cancelled || 
                             _job.Status == JobStatus.Failed);

                CanNext = _job.Status == JobStatus.Completed;
                // Next opens only after success, and Back only once the job has ended without
                // success.
                CanBack= _job.IsFinished && _job.Status != JobStatus.Completed;
            }
            else
            {
                // Until a job exists, every button is off.
                CanCancel = false;
                CanNext = false;
                CanBack = false;
            }
        }
        
        /// <summary>
        /// Gets the control. Internal use only.
        /// </summary>
        protected IJobWizardPageControl JobWizardPageControl 
        { 
            get
            {
                if(_control == null)
                {
                    _control = CreateJobWizardPageControl();

                    // An override of CreateJobWizardPageControl that returns null is reported
                    // here, not as a null dereference later.
                    if (_control == null)
                        throw new StudioException("CreateJobWizardControl returned null.");
                }
                return _control;
            }
        }

        private void Job_Finished(IJob job)
        {
            UpdateEnabled();
        }

        /// <summary>
        /// Called when you the page is closed.
        /// In other words: whenever a IWizardPage is disposed.
        /// </summary>
        public override void Dispose()
        {
            // Only the control is disposed, and only if it was ever created; the job is left as it
            // is.
            if(_control != null)
            {
                _control.Control.Dispose();
            }
        }
    }
}
