/*
 * Drives the online activation page: the code box is emptied on each display and revalidated on
 * every edit, and activation by button or Enter hands the checked code to
 * LicenseManagerForm.PerformOnlineActivation. Cancel and Escape return to the status page; links
 * lead to alternative activation options or an account page.
 */
using System;
using System.Windows.Forms;

namespace Garletor.DesktopLicensing
{
    public partial class OnlineActivationControl : LicensePageControl
    {
        private bool _canActivate;
        /// <summary>
        /// Handed to the validator; false while Backspace or Delete is pressed, true after any
        /// other key or a paste.
        /// </summary>
        private bool showErrorMessage = true;

        public OnlineActivationControl()
        {
            InitializeComponent();
            MainTitle = StringResources.OnlineActivationControl_MainTitle;
            SubTitle = StringResources.OnlineActivationControl_SubTitle;
        }

        /// <summary>
        /// Disables the activate button before clearing the box; the clear raises TextChanged only
        /// when the box held text.
        /// </summary>
        public override void RefreshDisplay()
        {
            base.RefreshDisplay();
            _activateButton.Enabled = false;
            ActivationCode = string.Empty;
            _activationCodeTextBox.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.A | Keys.Control))
            {
                _activationCodeTextBox.SelectAll();
                return true;
            }

            if (keyData == Keys.Back || keyData == Keys.Delete)
            {
                showErrorMessage = false;
            }
            else
            {
                showErrorMessage = true;
            }

            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            // Enter activates only if the last validation passed, the box is non-empty and
            // SimpleValidateLicenseCode accepts the code, which it may rewrite through ref;
            // otherwise the key goes to the base handling.
            if (keyData == Keys.Enter)
            {
                var activationCode = ActivationCode;
                if (_canActivate && ActivationCode.Length > 0 && Helpers.SimpleValidateLicenseCode(ref activationCode))
                {
                    Activate(activationCode);
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private string ActivationCode
        {
            get { return _activationCodeTextBox.Text; }
            set { _activationCodeTextBox.Text = value; }
        }

        private void _activateButton_Click(object sender, EventArgs e)
        {
            var activationCode = ActivationCode;
            if (!Helpers.SimpleValidateLicenseCode(ref activationCode))
            {
                Helpers.ShowError(this, StringResources.DesktopLicensing_Error_InvalidActivationCode);
                return;
            }

            Activate(activationCode);
        }

        private void Activate(string activationCode)
        {
            LicenseManagerForm.PerformOnlineActivation(activationCode);
        }

        private void _alternativeActivationLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseManagerForm.ShowAlternativeActivationOptionsPage();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Close()
        {
            LicenseManagerForm.ShowStatusPage();
        }

        private void _helpButton_Click(object sender, EventArgs e)
        {
            LicenseManager.ShowContextHelp(LicensingHelpIDs.OnlineActivation);
        }

        /// <summary>
        /// Clearing then appending leaves the box holding only the trimmed clipboard text, cut to
        /// MaxLength, and error messages are switched on for the validation that follows.
        /// </summary>
        private void _buttonPasteCode_Click(object sender, EventArgs e)
        {
            showErrorMessage = true;
            ActivationCode = string.Empty;
            ActivationCode += Helpers.TrimPasteStringToMaxLength(ClipboardAccess.GetClipboardText(), _activationCodeTextBox.MaxLength);
        }

        /// <summary>
        /// A null or empty account URL makes the link do nothing.
        /// </summary>
        private void _myAccountLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(LicenseManager.MyAccountLinkUrl))
            {
                WebLinkHelper.DisplayBrowser(LicenseManager.MyAccountLinkUrl);
            }
        }

        /// <summary>
        /// Runs on every edit, including the clear in RefreshDisplay and paste, and keeps the
        /// verdict for the Enter shortcut.
        /// </summary>
        private void _activationCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            _canActivate = Helpers.ValidateActivationCode(ActivationCode, _activateButton, showErrorMessage);
        }
    }
}
