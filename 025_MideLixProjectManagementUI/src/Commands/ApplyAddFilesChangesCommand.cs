/*
 * Confirms the add-files dialog. Given its view model, it saves the changes, disposes the view
 * model and sets the window's DialogResult to true, which closes a window shown with ShowDialog;
 * other parameters are ignored.
 */
using System;
using System.Windows;
using System.Windows.Input;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Commands;

public class ApplyAddFilesChangesCommand : ICommand
{
    private readonly Window _window;

    public ApplyAddFilesChangesCommand(Window window)
    {
        _window = window;
    }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        if (parameter is AddFilesWindowViewModel addFilesWindowViewModel)
        {
            addFilesWindowViewModel.SaveChanges();
            addFilesWindowViewModel.Dispose();
            _window.DialogResult = true;
        }
    }
}
