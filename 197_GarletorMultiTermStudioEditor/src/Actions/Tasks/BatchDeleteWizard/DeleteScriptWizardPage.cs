/*
 * Filter choice page of the batch delete wizard: it hosts the filter control, and on Next it
 * confirms the choice and stores it in the shared wizard data for the job page.
 */
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard
{
    internal class DeleteScriptWizardPage : AbstractInternalWizardPage<BatchDeleteWizardData>
    {
        private DeleteScriptWizardPageControl _control;

        /// <summary>
        /// The control is built here and given the termbase status from the shared data.
        /// </summary>
        protected override void OnInit(IWizardPageSite<BatchDeleteWizardData> site)
        {
            base.OnInit(site);

            _control = new DeleteScriptWizardPageControl();
            _control.TermBaseStatus = site.Data.TermBaseStatus;
        }

        public override IWizardControl GetControl()
        {
            return _control;
        }

        public override void OnShow(bool first, bool back)
        {
        }

        /// <summary>
        /// Stays on the page when the user cancels the empty-filter warning; otherwise the chosen
        /// filter, which may be null, is stored.
        /// </summary>
        public override bool OnNext()
        {
            bool result = _control.ValidateInput();

            if (result)
            {
                // put data onto the shared model before the next page starts its job
                Site.Data.Filter = _control.Filter;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the control is released; it exists only once OnInit has run.
        /// </summary>
        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }
}
