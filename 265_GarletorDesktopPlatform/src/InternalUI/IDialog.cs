using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// A modal dialog; it must be disposed after use.
    /// </summary>
    public interface IDialog : IDisposable
    {
        /// <summary>
        /// Shows the dialog modally over the given owner window.
        /// </summary>
        DialogResult ShowDialog(IWin32Window owner);

        bool IsVisible { get; }

        Size Size { get; set; }

        Size MinimumSize { get; set; }

        FormBorderStyle FormBorderStyle { get; set; }

        IWin32Window NativeWindow { get; }
    }
}
