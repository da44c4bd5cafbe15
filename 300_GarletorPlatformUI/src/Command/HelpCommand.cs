/*
 * Opens context help for a keyword. A string parameter is passed to the global help service; any
 * other parameter, including null, does nothing. The command is always executable.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI.Command
{
    public class HelpCommand : ICommand
    {
        public HelpCommand()
        {
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (parameter is string keyword)
            {
	            GlobalServices.HelpService.ShowContextHelp(keyword);
            }
        }
    }
}
