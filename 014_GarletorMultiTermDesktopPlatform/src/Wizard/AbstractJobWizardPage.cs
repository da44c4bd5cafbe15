/*
 * Runs a compound job on a final wizard page. Showing the page going forward, or calling Restart,
 * starts the job through the global job service, gives it to a page control that is created on
 * first use, and listens for the job's Finished event. UpdateEnabled turns the job's status into
 * the Cancel, Finish and Back permissions, and each of those setters asks the site to refresh the
 * page state.
 */
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    public abstract class AbstractJobWizardPage<TWizardData> : AbstractFinalWizardPage<TWizardData>,
        IJobWizardPage<TWizardData>
        where TWizardData : IWizardData
    {
        IJobWizardPageControl _control;
        ICompoundJob _job;

        protected AbstractJobWizardPage()
        {
        }

        /// <summary>
        /// Derived pages create and return the job to run; the result is used without a null check,
        /// so returning null fails on the event subscription.
        /// </summary>
        public abstract ICompoundJob Start(IJobService jobService);

        public void Restart()
        {
            // Detaching from the previous job first keeps its later Finished event from changing
            // this page's buttons.
            if (_job != null)
            {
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

        protected virtual IJobWizardPageControl CreateJobWizardPageControl()
        {
            return InternalUIFactory.Instance.CreateJobWizardPageControl();
        }

        public override IWizardControl GetControl()
        {
            return JobWizardPageControl.Control;
        }

        public override void OnShow(bool first, bool back)
        {
            // Coming back via Back keeps the existing job and its results instead of starting a
            // new one.
            if (!back)
            {
                _job = Start(GlobalServices.JobService);
                JobWizardPageControl.Job = _job;
                _job.Finished += Job_Finished;

                UpdateEnabled();
            }
        }

        public override bool OnFinish()
        {
            return true;
        }

        public override bool OnCancel()
        {
            // A running or pending job is cancelled and false refuses the cancel for now; a later
            // cancel after the job has stopped returns true.
            if ((_job.Status == JobStatus.Running) || (_job.Status == JobStatus.Pending))
            {
                _job.Cancel();
                UpdateEnabled();
                return false;
            }
            else
            {
                return true;
            }
        }

        void UpdateEnabled()
        {
            // For example, Failed allows Cancel and, once the job is finished, Back but not
            // Finish; Completed allows only Finish.
            CanCancel = (_job != null) &&
                ((_job.Status == JobStatus.Running) || (_job.Status == JobStatus.Pending) ||
                 (_job.Status == JobStatus.Cancelled) || (_job.Status == JobStatus.Failed));
            CanFinish = (_job != null) && (_job.Status == JobStatus.Completed);
            CanBack = (_job != null) && (_job.IsFinished) && (_job.Status != JobStatus.Completed);
        }

        protected IJobWizardPageControl JobWizardPageControl
        {
            get
            {
                if (_control == null)
                {
                    _control = CreateJobWizardPageControl();
                    // A factory that returns null fails here with an exception rather than later,
                    // on first use of the control.
                    if (_control == null)
                    {
                        throw new StudioException("CreateJobWizardControl returned null.");
                    }
                }

                return _control;
            }
        }

        /// <summary>
        /// The handler removes itself, so each job updates the page once when it finishes.
        /// </summary>
        void Job_Finished(IJob job)
        {
            UpdateEnabled();
            _job.Finished -= Job_Finished;
        }

        public override void Dispose()
        {
            // Only a control that was actually created is disposed; reading the property here
            // would create one.
            if (_control != null)
            {
                _control.Control.Dispose();
            }
        }
    }
}
