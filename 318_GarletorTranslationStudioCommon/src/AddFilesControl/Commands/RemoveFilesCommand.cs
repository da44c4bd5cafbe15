/*
 * Removes the selected project files by handing the file data controller's own selection back to
 * its RemoveProjectFiles method. The command is always enabled and does not check for an empty
 * selection itself.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class RemoveFilesCommand : ICommand
    {
        #region Variables

        private readonly IFileDataController _fileDataController;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Constructors

        public RemoveFilesCommand(IFileDataController fileDataController)
        {
            this._fileDataController = fileDataController;
        }

        #endregion

        #region Methods

        public void Execute(object parameter)
        {
            // silentRemove keeps its declared default of false, so this removal is never silent.
            _fileDataController.RemoveProjectFiles(_fileDataController.SelectedProjectFiles);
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
