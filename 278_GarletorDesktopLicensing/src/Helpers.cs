using System;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// Messages and activation code checks shared by the licensing pages.
    /// </summary>
    public static class Helpers
    {
        public static void ShowError(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, StringResources.DesktopLicensing_MessageBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInformation(IWin32Window owner, string message)
        {
            ShowInformation(owner, message, StringResources.DesktopLicensing_MessageBox_Title);
        }

        public static void ShowInformation(IWin32Window owner, string message, string title)
        {
            MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowException(IWin32Window owner, Exception exception)
        {
            ShowError(owner, exception.Message);
        }

        public static void ShowException(IWin32Window owner, string message, Exception exception)
        {
            ShowError(owner, message + Environment.NewLine + exception.Message);
        }

        /// <summary>
        /// Pasted text without surrounding white space, cut to the box's maximum length.
        /// </summary>
        public static string TrimPasteStringToMaxLength(string text, int maxLength)
        {
            text = (text ?? string.Empty).Trim();
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        /// <summary>
        /// Trims the code; true when what is left is made of letters, digits and hyphens only.
        /// </summary>
        public static bool SimpleValidateLicenseCode(ref string activationCode)
        {
            activationCode = (activationCode ?? string.Empty).Trim();
            return activationCode.Length > 0 && activationCode.All(c => char.IsLetterOrDigit(c) || c == '-');
        }

        /// <summary>
        /// Enables the button only for a code that passes the simple check; a code with characters
        /// that no activation code has is also reported when messages are wanted.
        /// </summary>
        public static bool ValidateActivationCode(string activationCode, Button actionButton, bool showErrorMessages)
        {
            var code = activationCode;
            var valid = SimpleValidateLicenseCode(ref code);
            actionButton.Enabled = valid;
            if (!valid && code.Length > 0 && showErrorMessages)
            {
                ShowError(actionButton.FindForm(), StringResources.DesktopLicensing_Error_InvalidActivationCode);
            }
            return valid;
        }
    }
}
