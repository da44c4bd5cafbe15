namespace Garletor.RalbeTia.Services
{
  using System.Windows;
  using System.Windows.Forms.Integration;

  using Garletor.RalbeTia.Interfaces;

  using Application = System.Windows.Application;

  /// <summary>
  /// Service that provides position for modal wpf window
  /// </summary>
  public class WindowOwner : IWindowOwner
  {
    /// <summary>
    /// Provides parent(owner) window as a position for wpf window and hosts keyboard interaction 
    /// </summary>
    public void Register(System.Windows.Forms.IWin32Window parentWindow, System.Windows.Window window)
    {
      // Keyboard interop lets the WPF window receive key input while a Windows Forms window owns
      // it.
      ElementHost.EnableModelessKeyboardInterop(window);
      // Setting the native owner keeps the dialog above the main window.
      new System.Windows.Interop.WindowInteropHelper(window).Owner = parentWindow.Handle;
      // This replaces any startup location the caller set before Register.
      window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
    }
  }
}
