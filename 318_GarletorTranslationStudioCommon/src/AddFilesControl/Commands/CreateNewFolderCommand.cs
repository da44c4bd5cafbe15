/*
 * Asks the user for a folder name in a modal dialog and, on confirmation, has the file data
 * controller create that folder. The folder is created under whichever folder is selected in the
 * controller when the command runs. Execute reads SelectedFolder once and gives that same value to
 * the dialog as its parent and then to CreateFolder.
 */
using System;
using System.Windows.Input;

using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class CreateNewFolderCommand : ICommand
    {
        #region Variables

        public readonly IFileDataController _dataController;
        /// <summary>
        /// Always true, so the command never disables itself.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        #endregion

        #region Constructors

        public CreateNewFolderCommand(IFileDataController dataController)
        {
            this._dataController = dataController;
        }

        #endregion
        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Methods

        public void Execute(object parameter)
        {
           CreateNewFolderOption(_dataController.SelectedFolder);
        }

        private void CreateNewFolderOption(Folder parentFolder)
        {
            var newFolderDialog = new NewFolderDialog() { ParentFolder = parentFolder };
            var result = newFolderDialog.ShowDialog();
            // ShowDialog returns a nullable bool; both null and false count as cancellation and
            // leave the folders unchanged.
            if (!result.HasValue || !result.Value)
            {
                return;
            }

            // The name is read from the dialog after it has closed, so it is the value the user
            // confirmed.
            _dataController.CreateFolder(parentFolder, newFolderDialog.FolderName);
        }

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
