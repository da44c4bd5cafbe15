/*
 * Turns a WPF mouse-down on a wizard progress header entry into page navigation. If the
 * DataContext of the event source is an IProgressHeaderItem, it is passed to MoveToSelectedPage.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.Wizard.Commands
{
	public class MouseDownCommand : ICommand
	{
		private readonly IProgressHeader _progressHeader;
		public event EventHandler CanExecuteChanged;

		public MouseDownCommand(IProgressHeader progressHeader)
		{
			_progressHeader = progressHeader;
		}

		/// <summary>
		/// Execute command.
		/// </summary>
		public void Execute(object parameter)
		{
			// A null parameter, a non-mouse argument, or a source that isn't a FrameworkElement
			// with a header item as its DataContext is ignored.
			if (parameter != null)
			{
				var mouseDownEventArgs = parameter as MouseButtonEventArgs;
				if (mouseDownEventArgs?.Source is FrameworkElement grid)
				{
					if (grid.DataContext is IProgressHeaderItem wizardPageNavigationItem)
					{
						_progressHeader.MoveToSelectedPage(wizardPageNavigationItem);
					}
				}
			}
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// Raises the <see cref="CanExecuteChanged"/> event.
		/// </summary>
		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged.Raise(this);
		}
	}
}
