/*
 * OK command for the add/edit user dialog that can always execute. It expects the dialog window as
 * its parameter and sets a true result only when UpdateUser accepts the input, so after a
 * validation error the dialog stays open.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.ProjectManagement.Users.WPF
{
	public class ConfirmAddEditUserCommand : ICommand
	{
		private readonly AddEditUserDialogViewModel _model;

		public event EventHandler CanExecuteChanged;

		public ConfirmAddEditUserCommand(AddEditUserDialogViewModel model)
		{
			_model = model;
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged.Raise(this);
		}


		public void Execute(object parameter)
		{
			var window = (Window) parameter;
			if (_model.UpdateUser())
			{
				window.DialogResult = true;
			}
		}
	}
}
