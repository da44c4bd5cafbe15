/*
 * Wizard page offering to back up the profile before a change or reset. The control is created in
 * OnInit. When the page is reached going forward, the data's backup choice and path are copied
 * into the control. They are copied back only after the control's ValidateInput passes on Next or
 * Finish. Whether the page appears and whether it can finish both depend on the Action chosen
 * earlier.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Properties;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
    class BackupWizardPage : AbstractInternalWizardPage<IUserProfileWizardData>
    {
        BackupWizardPageControl _control;

        public BackupWizardPage()
        {
        }

        protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
        {
            base.OnInit(site);
            this._control = new BackupWizardPageControl();
        }

        /// <summary>
        /// Shown only for Change or Reset. The value is derived, so the setter always throws.
        /// </summary>
        public override bool Available
        {
            get
            {
                return 
                    this.Site.Data.Action == UserProfileAction.Change ||
                    this.Site.Data.Action == UserProfileAction.Reset;
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Mirrors Available, so the page can't be skipped whenever it is shown.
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

        /// <summary>
        /// Finishing here is allowed only for Reset. For Change the wizard must move on past this
        /// page.
        /// </summary>
        public override bool CanFinish
        {
            get 
            {
                return this.Site.Data.Action == UserProfileAction.Reset;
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
        /// Coming back keeps the user's edits in the control instead of overwriting them from the
        /// data.
        /// </summary>
        public override void OnShow(bool first, bool back)
        {
            if (!back)
            {
                this._control.ShouldCreateBackup = this.Site.Data.ShouldCreateBackup;
                this._control.BackupFilePath = this.Site.Data.BackupFilePath;
            }
        }

        /// <summary>
        /// Returning false keeps the wizard on this page and leaves the data untouched.
        /// </summary>
        public override bool OnNext()
        {
            if (this._control.ValidateInput())
            {
                this.Site.Data.ShouldCreateBackup = this._control.ShouldCreateBackup;
                this.Site.Data.BackupFilePath = this._control.BackupFilePath;
                return true;
            }

            return false;
        }

        public override bool OnFinish()
        {
            if (this._control.ValidateInput())
            {
                this.Site.Data.ShouldCreateBackup = this._control.ShouldCreateBackup;
                this.Site.Data.BackupFilePath = this._control.BackupFilePath;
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
