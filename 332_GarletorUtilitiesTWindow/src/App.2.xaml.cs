/*
 * Brings this application's main window to the foreground. It restores and activates the WPF
 * window, then takes the main window handle of the first process with the app's name and attaches
 * the foreground window's thread input to the current thread. It sets the foreground lock timeout
 * to 0, shows and foregrounds that handle, then sets the timeout to 200000. Finally it detaches
 * and activates the WPF window once more.
 */
using System;
using System.Windows;

namespace Garletor.Utilities.TWindow
{
    public partial class App : Application
    {
        public void FocusMainWindow()
        {
            MainWindow.WindowState = WindowState.Normal;
            MainWindow.Activate();
            var AH_APPROACH = System.Diagnostics.Process.GetProcessesByName("Garletor.Utilities.TWindow");
            var AH_WND = AH_APPROACH[0].MainWindowHandle;
            var ncurIDThread = Interop.PInvoke.GetWindowThreadProcessId(
                Interop.PInvoke.GetForegroundWindow(), IntPtr.Zero);
            var nmyIDThread = Interop.PInvoke.GetCurrentThreadId();
            Interop.PInvoke.AttachThreadInput(ncurIDThread, nmyIDThread, true);
            // With a zero lock timeout, Windows does not block the SetForegroundWindow call that
            // follows because of recent user input.
            Interop.PInvoke.SystemParametersInfo(
                Interop.SPI.SETFOREGROUNDLOCKTIMEOUT, 0, 0,
                Interop.SPIF.NONE | Interop.SPIF.UPDATEINIFILE | Interop.SPIF.SENDCHANGE
            );
            Interop.PInvoke.ShowWindowAsync(AH_WND, Interop.ShowWindowCommands.ShowNormal);
            Interop.PInvoke.SetForegroundWindow(AH_WND);
            Interop.PInvoke.SystemParametersInfo(
                Interop.SPI.SETFOREGROUNDLOCKTIMEOUT, 200000, 200000,
                Interop.SPIF.NONE | Interop.SPIF.UPDATEINIFILE | Interop.SPIF.SENDCHANGE
            );

            // The detach names the pair of threads that was attached.
            Interop.PInvoke.AttachThreadInput(ncurIDThread, nmyIDThread, false);

            MainWindow.WindowState = WindowState.Normal;
            MainWindow.Activate();
        }
    }
}
