/*
 * Shows context help for a string parameter used as the help id, and ignores any other parameter.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.WPF.Command
{
	public class HelpCommand : ICommand
	{
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			var helpId = parameter as string;
		    if (helpId != null)
			    GlobalServices.HelpService.ShowContextHelp(helpId);
		}
	}
}
