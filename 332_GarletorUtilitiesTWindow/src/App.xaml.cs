using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Garletor.Utilities.TWindow.Interop;

namespace Garletor.Utilities.TWindow
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  [SuppressMessage("ReSharper", "LocalizableElement")]
  public partial class App
  {
    /// <summary>
    /// Brings the TWindow back to the foreground
    /// </summary>
    public void FocusMainWindow()
    {
      MainWindow.WindowState = WindowState.Normal;
      MainWindow.Activate();
      Process[] processes = Process.GetProcessesByName("Garletor.Utilities.TWindow");

      IntPtr handle = processes[0].MainWindowHandle;

      uint foreThread = PInvoke.GetWindowThreadProcessId(PInvoke.GetForegroundWindow(), IntPtr.Zero);
      uint appThread = PInvoke.GetCurrentThreadId();

      // Attaching to the input of the foreground thread lets SetForegroundWindow succeed from this
      // process.
      PInvoke.AttachThreadInput(foreThread, appThread, true);

      // The foreground lock timeout is zeroed only for the switch and set again afterwards. These
      // flags make the change system-wide and save it to the user profile.
      PInvoke.SystemParametersInfo(SPI.SPI_SETFOREGROUNDLOCKTIMEOUT, 0, 0, SPIF.SPIF_UPDATEINIFILE | SPIF.SPIF_SENDCHANGE);
      PInvoke.ShowWindowAsync(handle, ShowWindowCommands.Normal);
      PInvoke.SetForegroundWindow(handle);
      PInvoke.SystemParametersInfo(SPI.SPI_SETFOREGROUNDLOCKTIMEOUT, 200000, 200000, SPIF.SPIF_UPDATEINIFILE | SPIF.SPIF_SENDCHANGE);
      // The detach names the pair of threads that was attached, whichever window is in front now.
      PInvoke.AttachThreadInput(foreThread, appThread, false);

      MainWindow.WindowState = WindowState.Normal;
      MainWindow.Activate();
    }
  }
}
