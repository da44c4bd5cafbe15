/*
 * Command that lets the user browse for a folder and adds it to the project under the data
 * controller's currently selected folder. A cancelled browse, or a folder that is a prefix of the
 * project's local data folder, clears the status message and adds nothing. The rejected case also
 * shows an error. The public AddFolder overload skips the dialog and returns the new sub-folder,
 * or null when nothing was added.
 */
using System;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
	public class AddFolderCommand : System.Windows.Input.ICommand
	{
		private readonly IStudioWindow _studioWindow;
		private readonly Desktop.Platform.Services.IMessageService _messageService;
		private readonly IFileDataController _dataController;

		public AddFolderCommand(IFileDataController dataController, IStudioWindow studioWindow, Desktop.Platform.Services.IMessageService messageService)
		{
			_dataController = dataController;
			_studioWindow = studioWindow;
			_messageService = messageService;
		}

		public event EventHandler CanExecuteChanged;

		public void Execute(object parameter)
		{
			AddFolder(_dataController.SelectedFolder);
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		private void AddFolder(Garletor.TranslationStudio.Common.Files.Folder parentFolder)
		{
			var folderPath = CommonPaths.BrowseAddProjectFolder();

			if (folderPath == null)
			{
				_studioWindow.StatusMessage = string.Empty;
				return;
			}

			// IndexOf returning 0 means the project's local data folder path starts with the
			// chosen path, compared case-insensitively. For example, choosing C:\Work when the
			// data folder is C:\Work\Proj is rejected.
			if (_dataController.Project.LocalDataFolder.IndexOf(folderPath,
				StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				_messageService.ShowError(StringResources.Error_SelectedFolderIsParentOfProject);
				_studioWindow.StatusMessage = string.Empty;
				return;
			}
			AddFolder(parentFolder, folderPath);			
		}

		/// <summary>
		/// Adds the folder path as a single entry through AddFiles. On success it looks up the
		/// child of parentFolder named after the path's last segment, so "D:\Source\Docs" yields
		/// parentFolder.SubFolder("Docs").
		/// </summary>
		public Files.Folder AddFolder(Files.Folder parentFolder, string folderPath)
		{
			var folderAdded = _dataController.AddFiles(parentFolder, new System.Collections.Generic.List<string> { folderPath });

			if (!folderAdded)
			{
				return null;
			}

			var directoryInfo = new DirectoryInfo(folderPath);
			return parentFolder.SubFolder(directoryInfo.Name);
		}

		protected virtual void OnCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
