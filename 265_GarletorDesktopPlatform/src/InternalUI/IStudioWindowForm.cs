using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The form of the application's main window.
    /// </summary>
    public interface IStudioWindowForm : IWin32Window
    {
        event EventHandler Load;
    }
}
