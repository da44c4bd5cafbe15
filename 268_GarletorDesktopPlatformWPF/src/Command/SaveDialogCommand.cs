/*
 * Runs a view model's save action, then closes the dialog window with a positive result.
 * Converting the parameter into a window and view model is done by TryConvertParameter.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.WPF.Command
{
	public partial class SaveDialogCommand<TViewModel> : ICommand where TViewModel : ValidationViewModelBase
	{
		private readonly Action _viewModelSaveAction;
		private readonly Func<bool> _viewModelCanSaveFunc;

		public SaveDialogCommand(Action viewModelSaveAction, Func<bool> viewModelCanSaveFunc)
		{
			_viewModelSaveAction = viewModelSaveAction;
			_viewModelCanSaveFunc = viewModelCanSaveFunc;
		}
		
		/// <summary>
		/// Subscribers are attached to CommandManager.RequerySuggested only when a can-save
		/// function exists. Otherwise CanExecute is never re-queried.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add
			{
				if(_viewModelCanSaveFunc != null)
					CommandManager.RequerySuggested += value;
			}
			remove
			{
				if(_viewModelCanSaveFunc != null)
					CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(object parameter)
		{
			// A null parameter counts as executable. Any other parameter needs a successful
			// conversion plus a can-save function that returns true.
			return parameter == null || (TryConvertParameter(parameter, out Window window, out TViewModel viewModel) && _viewModelCanSaveFunc != null && _viewModelCanSaveFunc.Invoke());
		} 

		public void Execute(object parameter)
		{
			if (!TryConvertParameter(parameter, out Window window, out TViewModel viewModel))
				return;

			// The save action runs before DialogResult is set, so the window closes only after
			// saving.
			_viewModelSaveAction?.Invoke();

			window.DialogResult = true;
			window.Close();
		}
	}
}
