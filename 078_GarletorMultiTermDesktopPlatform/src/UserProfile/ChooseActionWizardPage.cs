/*
 * Wizard page where the user picks the Action that the backup and export pages read to decide
 * whether they appear. OnShow loads the stored action into the control unless the user is
 * returning via Back. OnNext always writes the selection back.
 */
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
    class ChooseActionWizardPage: AbstractInternalWizardPage<IUserProfileWizardData>
    {
        public ChooseActionWizardPage()
        {
        }

        ChooseActionWizardPageControl _control;

        protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
        {
            base.OnInit(site);
            this._control = new ChooseActionWizardPageControl();
        }

        public override IWizardControl GetControl()
        {
            return this._control;
        }

        public override void OnShow(bool first, bool back)
        {
            if (!back)
            {
                this._control.Action = this.Site.Data.Action;
            }
        }

        /// <summary>
        /// Always succeeds, because every radio state maps to some action.
        /// </summary>
        public override bool OnNext()
        {
            this.Site.Data.Action = this._control.Action;
            return true;
        }

        /// <summary>
        /// The control is null if OnInit never ran.
        /// </summary>
        public override void Dispose()
        {
            if (this._control != null)
            {
                this._control.Dispose();
            }
        }
    }
}
