/*
 * Shows and closes a wait dialog, with settable title, label text and icon image.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Garletor.DesktopLicensing
{
    public interface IWaitDialog
    {
        void Show();
        void Show(IWin32Window owner);
        void Close();
        string DialogTitle { get; set; }
        string LabelText { get; set; }
        Image IconImage { get; set; }
    }
}
