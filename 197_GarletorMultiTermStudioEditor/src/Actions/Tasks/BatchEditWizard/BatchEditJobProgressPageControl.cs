/*
 * Hosts a BatchEditJobProgressControl built from the wizard data. It fills the page, shows percent
 * complete and hides details at first. Its properties pass straight through to that inner control,
 * so the job, the details button and the percent display all live there.
 */
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    internal class BatchEditJobProgressPageControl : UserControl, IJobWizardPageControl
    {
        private BatchEditJobProgressControl _jobProgressControl;

        public BatchEditJobProgressPageControl(BatchEditWizardData batchEditWizardData)
        {
            _jobProgressControl = new BatchEditJobProgressControl(batchEditWizardData);
            _jobProgressControl.Dock = DockStyle.Fill;
            _jobProgressControl.ShowPercentComplete = true;
            _jobProgressControl.ShowDetails = false;
            Controls.Add(_jobProgressControl);
        }

        public bool DetailsButtonEnabled
        {
            get { return _jobProgressControl.DetailsButtonEnabled; }
            set { _jobProgressControl.DetailsButtonEnabled = value; }
        }

        public ICompoundJob Job
        {
            get
            {
                return _jobProgressControl.CompoundJob;
            }
            set
            {
                _jobProgressControl.CompoundJob = value;
            }
        }

        /// <summary>
        /// Returns this instance, so the wizard places the page itself and not the inner progress
        /// control.
        /// </summary>
        public IWizardControl Control
        {
            get
            {
                return this;
            }
        }

        public bool ShowPercentComplete
        {
            get { return _jobProgressControl.ShowPercentComplete; }
            set { _jobProgressControl.ShowPercentComplete = value; }
        }
    }
}
