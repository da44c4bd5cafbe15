/*
 * Wraps the folder service's file removal as a WPF command. Executing it removes whatever files
 * the service currently reports as selected, and the command parameter is ignored.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Commands;

public class RemoveFilesCommand : ICommand
{
	private readonly IProjectFolderService _folderService;

	public event EventHandler CanExecuteChanged;

	public RemoveFilesCommand(IProjectFolderService folderService)
	{
		_folderService = folderService;
	}

	public void Execute(object parameter)
	{
		_folderService.RemoveProjectFiles(_folderService.SelectedProjectFiles);
	}

	public bool CanExecute(object parameter)
	{
		// The command is always enabled, so an empty selection passes an empty list through to the
		// service.
		return true;
	}

	public void RaiseCanExecuteChanged() => CanExecuteChanged.Raise(this);
}
