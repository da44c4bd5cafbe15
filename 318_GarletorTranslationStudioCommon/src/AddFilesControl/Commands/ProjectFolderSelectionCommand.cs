/*
 * Keeps the folder service's selected project directory in step with a change of selection in the
 * view. Execute expects the routed property-changed arguments raised when a tree's selected item
 * changes. It copies their new value into SelectedProjectDirectory. Any other parameter is
 * ignored.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

using System;

using System.Windows;
using System.Windows.Input;


namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class ProjectFolderSelectionCommand : ICommand
    {
        #region Variables

        private readonly IProjectFolderService _folderService;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Constructors

        public ProjectFolderSelectionCommand(IProjectFolderService folderService)
        {
            this._folderService = folderService;
        }

        #endregion

        #region Methods

        public void Execute(object parameter)
        {
            // A null parameter is ignored and the current selection is kept.
            if (parameter != null)
            {
                if (parameter is RoutedPropertyChangedEventArgs<object> eventArgs)
                {
                    // Because of the as cast, a new value that is not a ProjectDirectory, or a
                    // cleared selection, sets the selected directory to null instead of throwing.
                    _folderService.SelectedProjectDirectory = eventArgs.NewValue as ProjectDirectory;
                }
            }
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
