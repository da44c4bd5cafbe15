using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Replacement wizard control, will show the right page based on the InternalWizardPageControlId of the wizard page site.
    /// </summary>
    class WizardPageGeneralControl : AbstractInternalWizardPage<WizardFileTypeConfigurerData>
    {
        private IFileTypeDefinitionConfiguringControl _control;
        private WinFormWizardPageHostControl _hostControl;
        private FileTypeProfile _fileTypeProfile;

        #region IWizardPage implementation

        protected override void OnInit(IWizardPageSite<WizardFileTypeConfigurerData> site)
        {
            base.OnInit(site);

            // set up the right user control based on the internal wizard page control id
            _control = WizardPageControlBank.GetControl(Site.WizardPageReference.Id);
            // The looked-up control is passed as a WinForms Control. If it is not one, the cast
            // gives null and the host gets nothing to show.
            _hostControl = new WinFormWizardPageHostControl(_control as Control);
            _fileTypeProfile = site.Data.FileTypeProfile;
        }

        public override Desktop.Platform.Wizard.Interfaces.IWizardControl GetControl()
        {
            return _hostControl;
        }

        public override void OnShow(bool first, bool back)
        {
            // The definition id is set only on the first showing, so returning to this page keeps
            // what the user has already edited.
            if (first)
            {
                _control.FileTypeDefintionId = new FileTypeDefinitionId(_fileTypeProfile.FileTypeDefinitionId);
            }
        }

        public override bool OnNext()
        {
            // Next is allowed only when the control's Save succeeds, so a failed save keeps the
            // wizard on this page.
            return _control.Save();
        }

        /// <summary>
        /// The host and the control are left alone here and are not disposed by this page.
        /// </summary>
        public override void Dispose()
        {
            return;
        }

        #endregion
    }
}
