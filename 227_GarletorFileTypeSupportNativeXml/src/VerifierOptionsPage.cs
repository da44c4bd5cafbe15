/*
 * Settings page that hosts a VerifierOptionsControl and passes Save and ValidateInput through to
 * it.
 */
namespace Garletor.FileTypeSupport.Native.Xml
{
    #region Using Directives

    using System.Windows.Forms;

    using Garletor.Desktop.Common;
    using Garletor.Desktop.Platform.Settings;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
    using Garletor.FileTypeSupport.Framework.AdministrationUI;

    #endregion    

    /// <summary>
    /// This class implements the xml verifier settings page.
    /// </summary>
    class VerifierOptionsPage : AbstractFilterDefinitionSettingsPage
    {
        private VerifierOptionsControl _control;

        /// <summary>
        /// The control is created only here, after base.OnInit, so GetControl, Save and
        /// ValidateInput need OnInit to have run first.
        /// </summary>
        protected override void OnInit(ISettingsPageSite site)
        {
            base.OnInit(site);
            _control = new VerifierOptionsControl(FilterDefinitionAdministrator);
        }

        public override Control GetControl()
        {
            return _control;
        }

        /// <summary>
        /// Does nothing; the controls keep their current values.
        /// </summary>
        public override void ResetToDefaults()
        {
            return;
        }

        public override void Save()
        {
            _control.Save();
        }

        public override bool ValidateInput()
        {
            return _control.ValidateInput();
        }

    }
}
