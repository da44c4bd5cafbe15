/*
 * Changes the usage of the selected project files through one named project operation, then
 * announces the change. Execute reads the selection from the file data controller and takes the
 * project from the first selected file. It passes the file objects and the constructor's
 * localizable flag to that project's ExecuteOperation, then publishes a FileUsageChangedEvent
 * through the event aggregator. CanExecute is fixed at true; RaiseCanExecuteChanged lets owners
 * ask bound controls to query it again.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class ChangeFileUsageCommand : System.Windows.Input.ICommand
    {
        #region Variables

        private readonly IEventAggregator _eventAggregator;
        private readonly IFileDataController _fileDataController;
        /// <summary>
        /// Fixed at construction and sent unchanged as the second operation argument on every
        /// execution.
        /// </summary>
        private readonly bool _canChangeToLocalizable;

        #endregion
        #region Events

        public event System.EventHandler CanExecuteChanged;
        #endregion

        #region Constructors

        public ChangeFileUsageCommand(IEventAggregator eventAggregator,
                                      IFileDataController fileDataController,
                                      bool canChangeToLocalizable)
        {
            this._eventAggregator = eventAggregator;
            this._fileDataController = fileDataController;
            this._canChangeToLocalizable = canChangeToLocalizable;

        }
        #endregion
        #region Methods

        public void Execute(object parameter)
        {
            List<ProjectFile> files = _fileDataController.SelectedProjectFiles;
            // A null or empty selection makes Execute do nothing, and no event is published.
            if (files != null && files.Count > 0)
            {
                // The project is read from the first selected file only.
                var project = files[0].File.Project;
                var getFiles = files.Select(pf => pf.File).ToArray();

                // The arguments are positional: the array of files at index 0 and the localizable
                // flag at index 1.
                object[] args = { getFiles, _canChangeToLocalizable };

                project.ExecuteOperation("ChangeProjectFileUsageOperation", args);

                // Published only after ExecuteOperation returns, so if the operation throws, no
                // event is sent.
                _eventAggregator.Publish(new FileUsageChangedEvent());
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
