/*
 * Drives the offline deactivation page: the code box is revalidated on every edit, and the
 * generate button or Enter asks the current product to deactivate and return a certificate. On
 * success the certificate code replaces the license code in the registry and is shown for copying.
 * OK/Cancel then reads Confirm and stays disabled until the return checkbox is ticked; it and
 * Escape go back to the status page.
 */
using System;
using System.Windows.Forms;
using Garletor.Core.FileCheck;
using Garletor.DesktopLicensing.Core.Logging;
using Garletor.DesktopLicensing.Properties;

namespace Garletor.DesktopLicensing
{
    public partial class OfflineDeactivationControl : LicensePageControl
    {
        /// <summary>
        /// Last result of Helpers.ValidateActivationCode for the box's text; the Enter shortcut
        /// relies on it alone.
        /// </summary>
        private bool _canActivate;
        /// <summary>
        /// Passed to the validator; false while Backspace or Delete is pressed, so shortening the
        /// code is validated with it off, and true after any other key or a paste.
        /// </summary>
        private bool showErrorMessages = true;

        public OfflineDeactivationControl() 
        {
            InitializeComponent();

            MainTitle = StringResources.OfflineDeactivationControl_MainTitle;
            SubTitle = StringResources.OfflineDeactivationControl_SubTitle;
        }

        /// <summary>
        /// Resets the page each time it is shown. Assigning the stored code raises TextChanged when
        /// it differs from the box's text, so the validator runs after the generate button was
        /// disabled; the return checkbox is locked unchecked until a certificate exists.
        /// </summary>
        public override void RefreshDisplay()
        {
            base.RefreshDisplay();
            _activationCodeTextBox.Focus();
            _generateCertificateButton.Enabled = false;
            ActivationCode = LicenseManager.RegistryAccess.ReadLicenseCode(); 
            DeactivationCertificate = string.Empty;
            _haveReturnedCheckBox.Enabled = false;
            _haveReturnedCheckBox.Checked = false;
            _okCancelButton.Text = StringResources.DesktopLicensing_ButtonText_Cancel;
            _okCancelButton.Enabled = true;
        }

        /// <summary>
        /// Ctrl+A selects the whole code from any control, Escape leaves the page, and Enter in the
        /// code box generates when the last validation passed; other keys go to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.A | Keys.Control))
            {
                _activationCodeTextBox.SelectAll();
                return true;
            }

            if (keyData == Keys.Back || keyData == Keys.Delete)
            {
                showErrorMessages = false;
            }
            else
            {
                showErrorMessages = true;
            }

            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            if (keyData == Keys.Enter)
            {
                if (ActiveControl == _activationCodeTextBox)
                {
                    var activationCode = ActivationCode;
                    if (_canActivate)
                    {
                        GenerateCertificate(activationCode);
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private string ActivationCode
        {
            get { return _activationCodeTextBox.Text; }
            set { _activationCodeTextBox.Text = value; }
        }

        private string DeactivationCertificate
        {
            get { return _deactivationCertificateTextBox.Text; }
            set { _deactivationCertificateTextBox.Text = value; }
        }

        /// <summary>
        /// Unlike Enter, the click runs SimpleValidateLicenseCode, which takes the code by ref, so
        /// the value passed on may differ from the box's text.
        /// </summary>
        private void _generateCertificateButton_Click(object sender, EventArgs e)
        {
            var activationCode = ActivationCode;
            if (!Helpers.SimpleValidateLicenseCode(ref activationCode))
            {
                Helpers.ShowError(this, StringResources.DesktopLicensing_Error_InvalidActivationCode);
                return;
            }

            GenerateCertificate(activationCode);
        }

        /// <summary>
        /// Deactivate runs first; if it throws, no button, registry or display change below runs,
        /// and the error is logged and shown before the cached license is cleared.
        /// </summary>
        private void GenerateCertificate(string activationCode)
        {
            try
            {
                var cert = LicenseManager.CurrentProduct.Deactivate(activationCode);
                _generateCertificateButton.Enabled = false;

                LicenseManager.ClearCachedLicense();
                _okCancelButton.Text = StringResources.DesktopLicensing_ButtonText_Confirm;
                _okCancelButton.Enabled = false;
                _haveReturnedCheckBox.Enabled = true;

                // The certificate code is saved before the license code is removed.
                LicenseManager.RegistryAccess.SaveDeactivationCode(cert.Code);
                LicenseManager.RegistryAccess.ClearLicenseCode();
                
                DeactivationCertificate = cert.Code;
                EnableCertificateBox(true);
                Helpers.ShowInformation(this, StringResources.OfflineDeactivationControl_DeactivatedLocally);
                LicenseManager.IsLicenseActivated = false;
                LicenseManager.ResetCurrentLicense();
            }
            catch (Exception ex)
            {
                DefaultLog.Error("OfflineDeactivationControl.GenerateCertificate", ex);
                Helpers.ShowException(this, StringResources.OfflineDeactivationControl_DeactivationFailed, ex);
                LicenseManager.ClearCachedLicense();
            }
        }

        private void EnableCertificateBox(bool enabled)
        {
            _buttonCopyCertificate.Enabled = enabled;
            _deactivationCertificateTextBox.Enabled = enabled;
        }

        /// <summary>
        /// After generation this keeps Confirm disabled until the user ticks the box.
        /// </summary>
        private void _haveReturnedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _okCancelButton.Enabled = _haveReturnedCheckBox.Checked;
        }

        private void _okCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Close()
        {
            LicenseManagerForm.ShowStatusPage();
        }

        /// <summary>
        /// Clearing first makes the next assignment a change unless the clipboard is empty, so
        /// TextChanged revalidates the pasted code, cut to MaxLength, with errors shown.
        /// </summary>
        private void _buttonPasteCode_Click(object sender, EventArgs e)
        {
            showErrorMessages = true;
            ActivationCode = string.Empty;
            ActivationCode = Helpers.TrimPasteStringToMaxLength(ClipboardAccess.GetClipboardText(), _activationCodeTextBox.MaxLength);
        }

        /// <summary>
        /// An empty certificate box leaves the clipboard untouched.
        /// </summary>
        private void _buttonCopyCertificate_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(DeactivationCertificate))
            {
                ClipboardAccess.SetClipboardText(DeactivationCertificate);
            }
        }

        private void _onlineDeactivationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseManagerForm.PerformOnlineDeactivation(false, LicenseManagerForm.ShowOfflineDeactivationPage);
        }

        private void _helpButton_Click(object sender, EventArgs e)
        {
            LicenseManager.ShowContextHelp(LicensingHelpIDs.OfflineDeactivation);
        }

        /// <summary>
        /// Runs on every edit, including those made by RefreshDisplay and paste, and keeps the
        /// verdict for the Enter shortcut.
        /// </summary>
        private void _activationCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            _canActivate = Helpers.ValidateActivationCode(ActivationCode, _generateCertificateButton, showErrorMessages);
        }
    }
}
