/*
 * Command that closes the window it was created with; it is always executable and never raises
 * CanExecuteChanged.
 */
namespace Garletor.RalbeTia.Commands
{
  using System;
  using System.Windows;
  using System.Windows.Input;

  internal class CloseCommand : ICommand
  {
    private readonly Window _window;

    public event EventHandler CanExecuteChanged;

    public CloseCommand(Window window)
    {
      _window = window;
    }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter)
    {
      _window.Close();
    }
  }
}
