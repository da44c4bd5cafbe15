/*
 * Registers a WPF window with a Windows Forms parent window.
 */
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IWindowOwner
    {
        void Register(IWin32Window parentWindow, Window window);
    }
}
