/*
 * The control is built when the page starts, with the termbase status and any script the wizard
 * data already holds. The script is written back only when Next passes validation, and a false
 * return keeps the wizard on this page.
 */
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    /// <summary>
    /// The batch edit wizard's first page: the edit actions and the filter.
    /// </summary>
    internal class EditScriptWizardPage : AbstractInternalWizardPage<BatchEditWizardData>
    {
        private EditScriptWizardPageControl _control;

        protected override void OnInit(IWizardPageSite<BatchEditWizardData> site)
        {
            base.OnInit(site);

            _control = new EditScriptWizardPageControl();
            _control.TermBaseStatus = site.Data.TermBaseStatus;
            if (site.Data.EditScript != null)
            {
                _control.EditScript = site.Data.EditScript;
            }
        }

        public override IWizardControl GetControl()
        {
            return _control;
        }

        public override void OnShow(bool first, bool back)
        {
        }

        public override bool OnNext()
        {
            if (!_control.ValidateInput())
            {
                return false;
            }
            // A script is stored only after validation succeeds.
            Site.Data.EditScript = _control.EditScript;
            return true;
        }

        public override void Dispose()
        {
            _control?.Dispose();
        }
    }
}
