/*
 * Adds a files-view command that opens the selected editable files for review. Execute gets an
 * open-file executer for the condition's project and runs the open on a worker thread. It then
 * returns to the captured synchronization context. There it either logs the failure or, when the
 * open reports true, passes the same files to the translatable file opener merged at the Review
 * stage. A ProjectFilesUpdatedEvent is published on every completion path. Enablement follows the
 * injected condition: its ValueChanged event calls OnCanExecuteChanged, and CanExecute returns its
 * Value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ResourcesNew.i18n;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Commands
{
    public class OpenFileForReviewCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        /// <summary>
        /// Null until Info is first read, then built once and reused.
        /// </summary>
        private IManagerFilesCommandInfo _info;
        private readonly IEventAggregator _eventAggregator;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly ISelectedEditableTranslatableFileCondition _condition;
        private readonly ITranslatableFileOpener _translatableFileOpener;
        private readonly ILogger<OpenFileForReviewCommand> _logg;

        public OpenFileForReviewCommand(IEventAggregator eventAggregator,
                                        IOpenFileExecuterFactory openFileExecuterProvider,
                                        ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
                                        ISelectedEditableTranslatableFileCondition condition,
                                        ITranslatableFileOpener translatableFileOpener,
                                        ILogger<OpenFileForReviewCommand> logg)
        {
            _eventAggregator = eventAggregator;
            _openFileExecuterFactory = openFileExecuterProvider;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _condition = condition;
            _translatableFileOpener = translatableFileOpener;
            _logg = logg;
            // Ties the enabled state to the condition for the command's whole lifetime; this class
            // never detaches the handler.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    // Open-file group as first heading, an empty second heading and the
                    // batch-tasks group third; the translate and sign-off commands pass the same
                    // arguments.
                    var group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        HeadingIds.ManagerViewOpenFileGroupId, "", HeadingIds.ManagerViewBatchTasksGroupId, null);
                    // The trailing 1 sits between the 0 used by the translate command and the 2
                    // used by sign-off in the same group.
                    _info = new ManagerFilesCommandInfo(ActionNames.OpenFileForReviewCommand.ToString(),
                        StringResources.OpenFileForReviewCommand_Name,
                        StringResources.OpenFileForReviewCommand_ToolTip, group, 1);
                }

                return _info;
            }
        }

        public override void Execute(object parameter)
        {
            // The executer is resolved on each call for the project current at click time, and the
            // selection is captured here for the continuation to use.
            var openFileExecuter = _openFileExecuterFactory.GetOpenFileExecuter(_condition.Project);
            var selectedFiles = _condition.Files;

            // Execute returns once the task is scheduled; the task is stored but not awaited. The
            // continuation runs whatever the outcome and is posted to the synchronization context
            // current when Execute runs, which must exist or FromCurrentSynchronizationContext
            // throws.
            var task = Task.Run(async () => await openFileExecuter.OpenFilesAsync(selectedFiles, false))
                .ContinueWith(result =>
                {
                    if (result.IsFaulted)
                    {
                        // result.Exception is the AggregateException wrapping the failure, and its
                        // message becomes the log text; nothing is merged in this branch.
                        _logg.LogError(result.Exception, result.Exception.Message);
                    }
                    else if (result.Result)
                    {
                        // The selection taken before the open is what gets merged, even if it
                        // changed in the meantime; every selected item must be an
                        // ITranslatableFile or the cast throws.
                        var files = selectedFiles.Select(f => (ITranslatableFile)f).ToList();
                        _translatableFileOpener.OpenTranslatableFilesMerged(files, WorkflowStage.Review);
                    }

                    // Reached after a failure, a true result and a false result alike, and the
                    // project is read from the condition again here, at completion time.
                    _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        /// <summary>
        /// Always shown; availability depends on CanExecute alone.
        /// </summary>
        public bool IsVisible => true;

        public override bool CanExecute(object parameter)
        {
            // The command parameter is ignored.
            return _condition.Value;
        }

        /// <summary>
        /// Explicit implementation that forwards the interface's Icon to the base Icon property.
        /// </summary>
        DrawingImage IManagerFileCommand.Icon { get => Icon; set => Icon = value; }

        /// <summary>
        /// Lets callers holding an IManagerFileCommand trigger the base OnCanExecuteChanged.
        /// </summary>
        void IManagerFileCommand.OnCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
    }
}
