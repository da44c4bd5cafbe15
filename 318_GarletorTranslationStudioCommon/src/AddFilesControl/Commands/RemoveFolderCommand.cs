/*
 * Removes the project directory the folder service currently has selected, by passing the
 * service's SelectedProjectDirectory back into its own RemoveDirectory. That property is the one
 * ProjectFolderSelectionCommand writes.
 */
using Garletor.Desktop.Platform.Extensions;

using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

using System;

using System.Windows.Input;


namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class RemoveFolderCommand : ICommand
    {
        #region Variables

        private readonly IProjectFolderService _folderService;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Constructors

        public RemoveFolderCommand(IProjectFolderService folderService)
        {
            this._folderService = folderService;
        }

        #endregion

        #region Methods

        public void Execute(object parameter)
        {
            // If nothing is selected, the service receives null; this command does not check for
            // it.
            _folderService.RemoveDirectory(_folderService.SelectedProjectDirectory);
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged.Raise(this);
        }

        #endregion
    }
}
