using System;
using System.Windows.Forms;

namespace Garletor.Platform.UI.Dialogs
{
    /// <summary>
    /// An owner window for Windows Forms dialogs that the caller disposes once the dialog is closed.
    /// </summary>
    public interface IDisposableWin32Window : IWin32Window, IDisposable
    {
    }
}
