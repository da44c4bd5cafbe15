/*
 * Both overloads pass their arguments unchanged to MessageBox.Show, the second one with an owner
 * window, and return the user's DialogResult, so code can depend on IWinFormsMessageBox instead of
 * the static MessageBox class.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <internalonly/>
    internal class WinFormsMessageBoxWrapper : IWinFormsMessageBox
    {
        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
