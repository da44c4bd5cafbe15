/*
 * Opens the files selected in the files view for a fixed workflow stage. The condition supplies
 * the enabled state as well as the project and files to act on, and its ValueChanged event is
 * forwarded as a change in whether the command can run. On execute, a project-specific executor
 * opens the files on a background task. A continuation on the caller's synchronization context
 * then shows any error, opens the files merged in the editor if opening succeeded, and publishes a
 * files-updated event for the project.
 */
using System;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.Extensions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.ProjectApi.Events;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Common;
using System.Linq;
using MideLix.API.ProjectManagement;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Commands
{
    /// <summary>
    /// Command class for opening the selected file(s) at a given workflow stage.
    /// This command opens the file(s) selected in the FilesListView grid at the given workflow stage in the corresponding editor.
    /// </summary>
    public class OpenFileForCommand : AbstractManagerCommand
    {
        private readonly WorkflowStage _workflowStage;
        private readonly IEventAggregator _eventAggregator;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        protected readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly ISelectedEditableTranslatableFileCondition _condition;
        private readonly ITranslatableFileOpener _translatableFileOpener;

        public OpenFileForCommand(IEventAggregator eventAggregator, IOpenFileExecuterFactory openFileExecuterProvider
            , WorkflowStage workflowStage,  ICommandsGroupHeaderFactory commandsGroupHeaderFactory
            , ISelectedEditableTranslatableFileCondition condition, ITranslatableFileOpener translatableFileOpener)
        {
            _workflowStage = workflowStage;
            _eventAggregator = eventAggregator;
            _openFileExecuterFactory = openFileExecuterProvider;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _condition = condition;
            _translatableFileOpener = translatableFileOpener;

            // Subscribed for the command's lifetime, so each change in the condition raises the
            // can-execute change notification.
            _condition.ValueChanged += _condition_ValueChanged;

        }

        public override bool CanExecute(object parameter)
        {
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            // The project and file list are read from the condition now, before the background
            // task starts, so the continuation works on the same file list that was passed to the
            // executor.
            var openFileExecutor = _openFileExecuterFactory.GetOpenFileExecuter(_condition.Project);
            var selectedFiles = _condition.Files;

            Task.Run(async () =>
            {
                var result = await openFileExecutor.OpenFilesAsync(selectedFiles, false);

                return result;
            })
            .ContinueWith(result =>
            {
                // A failed open shows only the innermost exception's message and skips the editor
                // step.
                if (result.IsFaulted)
                {
                    MessageBox.Show(result.Exception.GetBaseException().Message);
                }
                else if (result.Status == TaskStatus.RanToCompletion && result.Result)
                {
                    // Each file is cast to ITranslatableFile, and a file that is not one throws
                    // inside the continuation.
                    var translatableFiles = selectedFiles
                           .Select(f => (ITranslatableFile)f).ToList();

                    _translatableFileOpener.OpenTranslatableFilesMerged(translatableFiles, _workflowStage);
                }
                // Published after every outcome, including failure, a false result or
                // cancellation, so listeners learn that the project's files may have changed.
                _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Private event handler to listen to value changes on the command condition
        /// </summary>
        /// <param name="condition">Instance of condition that has the value which changed.</param>
        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }
    }
}
