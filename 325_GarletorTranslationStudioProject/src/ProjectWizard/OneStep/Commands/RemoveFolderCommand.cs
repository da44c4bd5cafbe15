/*
 * Wraps the folder service's directory removal as a WPF command. Executing it removes the
 * directory the service currently holds as selected, and the command parameter is ignored.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Commands;

public class RemoveFolderCommand : ICommand
{
	private readonly IProjectFolderService _folderService;

	public event EventHandler CanExecuteChanged;

	public RemoveFolderCommand(IProjectFolderService folderService)
	{
		_folderService = folderService;
	}
	public void Execute(object parameter)
	{
		_folderService.RemoveDirectory(_folderService.SelectedProjectDirectory);
	}

	public bool CanExecute(object parameter)
	{
		// The command is always enabled, so the service receives whatever SelectedProjectDirectory
		// holds at that moment.
		return true;
	}

	public void RaiseCanExecuteChanged() => CanExecuteChanged.Raise(this);
}
