/*
 * Forwards a merge of the current file selection to the project file data controller. Execute
 * passes SelectedProjectFiles straight into MergeProjectFiles without checking it first, so the
 * controller deals with an empty or null selection. CanExecute always reports true.
 */
using Garletor.Desktop.Platform.Extensions;

using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class MergeFilesCommand : ICommand
    {
        #region Variables

        private readonly IProjectFileDataController _projectFileDataController;
     
        #endregion

        #region Constructors

        public MergeFilesCommand(IProjectFileDataController projectFileDataController)
        {
            this._projectFileDataController = projectFileDataController;
        }

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Methods

        public void Execute(object parameter)
        {
            // The selection is read from the same controller that performs the merge, at the
            // moment the command runs.
            _projectFileDataController.MergeProjectFiles(_projectFileDataController.SelectedProjectFiles);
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
