/*
 * Final wizard page that collects the export file path, profile name and description when the
 * chosen action is Export. The control is created in OnInit and filled from IUserProfileWizardData
 * on the page's first showing only. The data is written back only when OnFinish's validation
 * succeeds.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
    class ExportWizardPage : AbstractFinalWizardPage<IUserProfileWizardData>
    {
        public ExportWizardPage()
        {
        }

        ExportWizardPageControl _control;

        protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
        {
            base.OnInit(site);
            this._control = new ExportWizardPageControl();
        }

        /// <summary>
        /// Shown only for Export. The value is derived, so the setter always throws.
        /// </summary>
        public override bool Available
        {
            get
            {
                return this.Site.Data.Action == UserProfileAction.Export;
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Mirrors Available, so an export can't skip this page.
        /// </summary>
        public override bool Required
        {
            get
            {
                return this.Available;
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

        public override IWizardControl GetControl()
        {
            return this._control;
        }

        /// <summary>
        /// Data is copied in only on the first showing, and later showings keep whatever the user
        /// typed.
        /// </summary>
        public override void OnShow(bool first, bool back)
        {
            if (first)
            {
                this._control.ExportFilePath = this.Site.Data.ExportFilePath;
                this._control.UserProfileName = this.Site.Data.UserProfileName;
                this._control.UserProfileDescription = this.Site.Data.UserProfileDescription;
            }
        }

        /// <summary>
        /// On failed validation this returns false, which keeps the wizard open with the data
        /// unchanged. On success all three values are copied together.
        /// </summary>
        public override bool OnFinish()
        {
            if (this._control.ValidateInput())
            {
                this.Site.Data.ExportFilePath = this._control.ExportFilePath;
                this.Site.Data.UserProfileName = this._control.UserProfileName;
                this.Site.Data.UserProfileDescription = this._control.UserProfileDescription;
                return true;
            }

            return false;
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
