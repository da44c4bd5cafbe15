/*
 * A disposable object that exposes an underlying Windows Forms Control.
 */
using System;
using System.Windows.Forms;

namespace Garletor.DesktopEditor.EditorApi
{
    public interface IControl: IDisposable
    {
        Control Control { get; }
    }
}
