namespace Garletor.RalbeTia.Commands
{
  using System;
  using System.Windows.Input;

  using Garletor.Desktop.Platform.Services;
  using Garletor.RalbeTia.Events;

  /// <summary>
  /// Asks listeners to switch to the all-tips page by publishing a ShowPageEvent with the page id
  /// "AllTipsViewModel". The command is always executable and never raises CanExecuteChanged.
  /// </summary>
  internal class ViewAllTipsCommand : ICommand
  {
    private readonly IEventAggregator _eventAggregator;

    public event EventHandler CanExecuteChanged;

    public ViewAllTipsCommand(IEventAggregator eventAggregator)
    {
      _eventAggregator = eventAggregator;
    }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter)
    {
      _eventAggregator.Publish(new ShowPageEvent("AllTipsViewModel"));
    }
  }
}
