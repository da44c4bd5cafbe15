using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Shows a Windows Forms message box, so that callers can be tested without one.
    /// </summary>
    public interface IWinFormsMessageBox
    {
        DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

        DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
