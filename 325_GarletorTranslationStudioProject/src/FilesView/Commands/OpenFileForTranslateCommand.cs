/*
 * Adds a files-view command that opens the selected editable files for translation. Execute
 * obtains an open-file executer for the condition's project and starts the open off the calling
 * thread. A continuation then runs on the calling synchronization context. It logs any fault or,
 * on a true result, merges the captured files at the Translation stage through the translatable
 * file opener. It then publishes a ProjectFilesUpdatedEvent for the project. Whether the command
 * is enabled is read from the condition, whose ValueChanged event prompts OnCanExecuteChanged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using  Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ResourcesNew.i18n;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Commands
{
    public class OpenFileForTranslateCommand  : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly ISelectedEditableTranslatableFileCondition _condition;
        private readonly ITranslatableFileOpener _translatableFileOpener;
        private readonly ILogger<OpenFileForTranslateCommand> _logg;
        /// <summary>
        /// Built on the first read of Info and reused afterwards.
        /// </summary>
        private IManagerFilesCommandInfo _info;

        public OpenFileForTranslateCommand(IEventAggregator eventAggregator, 
                                           IOpenFileExecuterFactory openFileExecuterProvider,
                                           ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
                                           ISelectedEditableTranslatableFileCondition condition,
                                           ITranslatableFileOpener translatableFileOpener,
                                           ILogger<OpenFileForTranslateCommand> logg)
        {
            _eventAggregator = eventAggregator;
            _openFileExecuterFactory = openFileExecuterProvider;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _condition = condition;
            _translatableFileOpener = translatableFileOpener;
            _logg = logg;
            // Keeps enablement in step with the condition; the subscription lasts as long as the
            // command.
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
                    // Shares its group arguments with the review and sign-off commands: open-file
                    // group, empty second heading, batch-tasks group.
                    var group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                                HeadingIds.ManagerViewOpenFileGroupId, "", HeadingIds.ManagerViewBatchTasksGroupId, null);
                    // Passes 0 as the last value, where review passes 1 and sign-off 2 in this
                    // group.
                    _info = new ManagerFilesCommandInfo(ActionNames.OpenFileForTranslateCommand.ToString(), 
                                        StringResources.OpenFileForTranslateCommand_Name,
                                        StringResources.OpenFileForTranslateCommand_ToolTip, group, 0);
                }

                return _info;
            }
        }

        public override void Execute(object parameter)
        {
            // Both the executer and the file list are fixed at click time, so later selection
            // changes do not reach the merge.
            var openFileExecuter = _openFileExecuterFactory.GetOpenFileExecuter(_condition.Project);
            var selectedFiles = _condition.Files;

            // The stored task is never awaited, so the UI call returns at once. The continuation
            // runs for every outcome on the synchronization context current at this point;
            // FromCurrentSynchronizationContext throws when there is none.
            var task = Task.Run(async () => await openFileExecuter.OpenFilesAsync(selectedFiles, false))
                .ContinueWith(result =>
                {
                    if (result.IsFaulted)
                    {
                        // The logged exception is the task's AggregateException, and its message
                        // is the log text; no files are merged.
                        _logg.LogError(result.Exception, result.Exception.Message);
                    }
                    else if (result.Result)
                    {
                        // Uses the selection taken before the open; a non-ITranslatableFile item
                        // would throw in the cast.
                        var files = selectedFiles.Select(f => (ITranslatableFile)f).ToList();
                        _translatableFileOpener.OpenTranslatableFilesMerged(files, WorkflowStage.Translation);                        
                    }

                    // Published whether the open failed, returned false or succeeded, with the
                    // project read from the condition at completion time.
                    _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Always shown; the condition alone decides if it can run.
        /// </summary>
        public bool IsVisible => true;

        public override bool CanExecute(object parameter)
        {
            // Parameter unused; returns the condition's Value.
            return _condition.Value;
        }

        /// <summary>
        /// Forwards the interface's Icon to the base Icon property.
        /// </summary>
        DrawingImage IManagerFileCommand.Icon { get => Icon; set => Icon = value; }

        /// <summary>
        /// Gives interface holders access to the base OnCanExecuteChanged.
        /// </summary>
        void IManagerFileCommand.OnCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
    }
}
