/*
 * Adds a files-view command that opens the selected editable files at the sign-off stage. When
 * run, it looks up an open-file executer for the condition's project and opens the captured
 * selection on a worker thread. Back on the calling synchronization context, a fault is logged. A
 * true result merges those files through the translatable file opener with WorkflowStage.SignOff.
 * Either way, a ProjectFilesUpdatedEvent follows. CanExecute mirrors the condition's Value, and
 * the condition's ValueChanged event re-triggers OnCanExecuteChanged.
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
    public class OpenFileForSignOffCommand  : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        /// <summary>
        /// Created lazily by Info; stays null until the first read.
        /// </summary>
        private IManagerFilesCommandInfo _info;
        private readonly IEventAggregator _eventAggregator;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly ISelectedEditableTranslatableFileCondition _condition;
        private readonly ITranslatableFileOpener _translatableFileOpener;
        private readonly ILogger<OpenFileForSignOffCommand> _logg;

        public OpenFileForSignOffCommand(IEventAggregator eventAggregator,
                                         IOpenFileExecuterFactory openFileExecuterProvider,
                                         ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
                                         ISelectedEditableTranslatableFileCondition condition,
                                         ITranslatableFileOpener translatableFileOpener,
                                         ILogger<OpenFileForSignOffCommand> logg)
        {
            _eventAggregator = eventAggregator;
            _openFileExecuterFactory = openFileExecuterProvider;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _condition = condition;
            _translatableFileOpener = translatableFileOpener;
            _logg = logg;
            // Subscribed once at construction and not removed anywhere in this class.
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
                    // Same heading arguments as the review and translate commands: open-file
                    // group, empty second heading, batch-tasks group.
                    var group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        HeadingIds.ManagerViewOpenFileGroupId, "", HeadingIds.ManagerViewBatchTasksGroupId, null);
                    // The final 2 is the highest of the three values used in this group (translate
                    // 0, review 1).
                    _info = new ManagerFilesCommandInfo(ActionNames.OpenFileForSignOffCommand.ToString(),
                                        StringResources.OpenFileForSignOffCommand_Name,
                        StringResources.OpenFileForSignOffCommand_ToolTip, group, 2);
                }

                return _info;
            }
        }

        public override void Execute(object parameter)
        {
            // Project and selection are read at click time; the continuation merges this captured
            // selection.
            var openFileExecuter = _openFileExecuterFactory.GetOpenFileExecuter(_condition.Project);
            var selectedFiles = _condition.Files;

            // Not awaited, so Execute returns immediately. ContinueWith fires on success, fault or
            // a false result and runs on the synchronization context captured here;
            // FromCurrentSynchronizationContext throws if none is current.
            var task = Task.Run(async () => await openFileExecuter.OpenFilesAsync(selectedFiles, false))
                .ContinueWith(result =>
                {
                    if (result.IsFaulted)
                    {
                        // Logs the AggregateException with its own message as text and skips the
                        // merge.
                        _logg.LogError(result.Exception, result.Exception.Message);
                    }
                    else if (result.Result)
                    {
                        // Files are taken from the selection at the click, not at completion
                        // time, and each must cast to ITranslatableFile.
                        var files = selectedFiles.Select(f => (ITranslatableFile)f).ToList();
                        _translatableFileOpener.OpenTranslatableFilesMerged(files, WorkflowStage.SignOff);
                    }

                    // Runs on every completion path, reading _condition.Project anew at that
                    // moment.
                    _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Always visible; whether it can run is left to CanExecute.
        /// </summary>
        public bool IsVisible => true;

        public override bool CanExecute(object parameter)
        {
            // Ignores the parameter and reports the condition's current Value.
            return _condition.Value;
        }

        /// <summary>
        /// Explicit interface property that reads and writes the base Icon.
        /// </summary>
        DrawingImage IManagerFileCommand.Icon { get => Icon; set => Icon = value; }

        /// <summary>
        /// Routes the interface call to the base OnCanExecuteChanged.
        /// </summary>
        void IManagerFileCommand.OnCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
    }
}
