/*
 * Runs the file data controller's load step when the view reports that it has loaded. Execute
 * reacts only to RoutedEventArgs: it calls OnLoaded and then marks the command as loaded. From
 * then on CanExecute returns false, so bound controls see the command as disabled.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using System;
using System.Windows;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class WindowLoadedCommand : ICommand
    {
        #region Variables

        private readonly IFileDataController _dataController;
        /// <summary>
        /// Starts false and is only ever set to true, so once set, CanExecute stays false for the
        /// life of the command.
        /// </summary>
        private bool _isLoaded;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Constructors

        public WindowLoadedCommand(IFileDataController dataController)
        {
            this._dataController = dataController;
            this._isLoaded = false;
        }

        #endregion

        #region Methods

        public void Execute(object parameter)
        {
            if (parameter != null)
            {
                if (parameter is RoutedEventArgs)
                {
                    _dataController.OnLoaded();
                    // Set only after OnLoaded returns, so if OnLoaded throws, the flag stays false
                    // and a later load event can run it again.
                    _isLoaded = true;
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            return !_isLoaded;
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged.Raise(this);
        }

        #endregion
    }
}
