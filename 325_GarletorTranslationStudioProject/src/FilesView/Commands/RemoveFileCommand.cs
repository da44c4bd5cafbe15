/*
 * Adds a files-view command that permanently removes the selected files from their project after
 * the user confirms. It is visible only when the condition has a project that allows
 * RemoveFilesFromProjectOperation. It is enabled while ISelectedFilesAreRemovableCondition reports
 * true, with ValueChanged prompting OnCanExecuteChanged. Execute builds a ProjectFileData from the
 * project's source language and the injected file, directory, logger and telemetry services. It
 * then shows an OK/Cancel warning and, only on OK, runs the project's remove operation with a
 * snapshot of the selection and that data. Finally it publishes FilesCountChangedEvent.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ResourcesNew.i18n;
using System.Linq;
using System.Windows.Media;
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Api.ProjectManagement;


namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Commands
{
    public class RemoveFileCommand : AbstractManagerCommand, IManagerFileMenuCommand
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly IFile _fileWrapper;
        private readonly IDirectory _directoryWrapper;
        private readonly IStudioTelemetryRegistrationService _studioTelemetryRegistrationService;
        /// <summary>
        /// Held as a factory so each Execute creates a new logger for its ProjectFileData.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        private readonly IMessageService _messageService;
        private readonly ISelectedFilesAreRemovableCondition _condition;
        /// <summary>
        /// Null until Info is first read, then reused.
        /// </summary>
        private IManagerFilesCommandInfo _info;

        public RemoveFileCommand(IEventAggregator eventAggregator,
                                 ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
                                 IFile fileWrapper,
                                 IDirectory directoryWrapper,
                                 IStudioTelemetryRegistrationService studioTelemetryRegistrationService,
                                 ILoggerFactory loggerFactory,
                                 IMessageService messageService,
                                 ISelectedFilesAreRemovableCondition condition)
        {
            _eventAggregator = eventAggregator;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _fileWrapper = fileWrapper;
            _directoryWrapper = directoryWrapper;
            _studioTelemetryRegistrationService = studioTelemetryRegistrationService;           
            _loggerFactory = loggerFactory;
            _messageService = messageService;
            _condition = condition;
            // Keeps enablement tied to the condition; the handler is not detached in this class.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    // Remove-file group first, update-file group second, no third or fourth
                    // heading.
                    var group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        HeadingIds.ManagerViewRemoveFileGroupId, HeadingIds.ManagerViewUpdateFileGroupId, null, null);
                    // The trailing 0 is passed within the remove-file group.
                    _info = new ManagerFilesCommandInfo(ActionNames.RemoveFileCommand.ToString(), StringResources.RemoveFileCommand_Name, 
                                        StringResources.RemoveFileCommand_ToolTip, group, 0);
                }

                return _info;
            }
        }

        /// <summary>
        /// The null check comes first, so AllowsOperation is never called on a missing project.
        /// </summary>
        public bool IsVisible =>
            _condition.Project != null && _condition.Project.AllowsOperation(ProjectOperation.RemoveFilesFromProjectOperation);

        public override bool CanExecute(object parameter)
        {
            // Parameter ignored; visibility and enablement are separate, so a visible command can
            // still be disabled when the selection is not removable.
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {   
            // Built before the confirmation, so it is also created when the user cancels. It reads
            // _condition.Project directly, so Execute expects a project to be present.
            var projectFileData = new ProjectFileData(_condition.Project,                                                   
                                                      _condition.Project.SourceLanguage,
                                                      new AutomaticTasksSeparator(),
                                                      _fileWrapper, _directoryWrapper, _loggerFactory.CreateLogger<ProjectFileData>(),
                                                      _studioTelemetryRegistrationService);

            // Only Buttons.OK proceeds; any other answer leaves the project unchanged.
            if (_messageService.ShowOkCancelWarning(StringResources.MessageConfirmRemoveFiles_PermanentDelete) ==
                                                                                            Buttons.OK)
            {
                // Remove the file from the project
                object[] executionParameters = {_condition.Files.ToList(), projectFileData};
                // The parameter array holds a List copy of the current selection first and the
                // ProjectFileData second; ToList fixes the file set before the operation runs.
                _condition.Project.ExecuteOperation(ProjectOperation.RemoveFilesFromProjectOperation, executionParameters);
                // Announces the changed file count for this project's Guid after ExecuteOperation
                // returns.
                _eventAggregator.Publish(new FilesCountChangedEvent(_condition.Project.Guid));
                // Prompts a re-check of availability at once instead of waiting for the condition
                // to raise ValueChanged.
                OnCanExecuteChanged();                
            }            
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }

        /// <summary>
        /// Explicit interface property mapped onto the base Icon.
        /// </summary>
        DrawingImage IManagerFileCommand.Icon { get => Icon; set => Icon = value; }

        /// <summary>
        /// Exposes the base OnCanExecuteChanged through the interface.
        /// </summary>
        void IManagerFileCommand.OnCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
    }
}
