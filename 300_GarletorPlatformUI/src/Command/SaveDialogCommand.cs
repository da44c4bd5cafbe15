/*
 * Command for a dialog's save button, generic over the dialog's view model type. The parameter
 * should be the dialog Window, with a TViewModel as its DataContext. Execute then runs the save
 * action, sets DialogResult to true and closes the window; for any other parameter it does
 * nothing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Platform.UI.Command
{
    public class SaveDialogCommand<TViewModel> : ICommand where TViewModel : ValidationViewModelBase
    {
        private readonly Action _viewModelSaveAction;
        private readonly Func<bool> _viewModelCanSaveFunc;

        public SaveDialogCommand(Action viewModelSaveAction, Func<bool> viewModelCanSaveFunc)
        {
            _viewModelSaveAction = viewModelSaveAction;
            _viewModelCanSaveFunc = viewModelCanSaveFunc;
        }

        /// <summary>
        /// Without a can-save function the handler is never attached to
        /// CommandManager.RequerySuggested, so bound controls are not re-queried.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_viewModelCanSaveFunc != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (_viewModelCanSaveFunc != null)
                    CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            // A null parameter counts as executable. Otherwise the parameter must be a Window with
            // a matching view model, and the can-save function must exist and return true. Execute
            // with null still does nothing, because the conversion fails.
            return parameter == null ||
                   (TryConvertParameter(parameter, out _, out var viewModel) &&
                    _viewModelCanSaveFunc != null &&
                    _viewModelCanSaveFunc());
        }

        public void Execute(object parameter)
        {
            if (TryConvertParameter(parameter, out var window, out var viewModel))
            {
                _viewModelSaveAction?.Invoke();
                window.DialogResult = true;
                window.Close();
            }
        }

        private bool TryConvertParameter(object parameter, out Window window, out TViewModel viewModel)
        {
            window = parameter as Window;
            if (window != null)
            {
                viewModel = window.DataContext as TViewModel;
                return viewModel != null;
            }
            viewModel = null;
            return false;
        }
    }
}
