/*
 * Completes the selected tasks for the selected files of a cloud project, as a command in the
 * manager files menu bar. A selection condition drives the command. The constructor subscribes to
 * the condition's ValueChanged, and each change is re-raised as CanExecuteChanged so that bound
 * buttons query CanExecute again. CanExecute then reads the condition's Value. Execute passes the
 * condition's project, selected tasks and files to the complete-task worker.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;
using Garletor.TranslationStudio.LanguageCloud.CompleteTask;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class CompleteTaskCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        public CompleteTaskCommand(ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            ICompleteTaskWorker completeTaskWorker, ISelectedFileForCompleteTaskCondition condition)
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;

            _completeTaskWorker = completeTaskWorker;
            _condition = condition;

            // Without this subscription, buttons bound to the command would keep a stale enabled
            // state after the file or task selection changes.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        private IManagerFilesCommandInfo _info;

        public IManagerFilesCommandInfo Info
        {
            get
            {
                // The info object is built on first access and cached, so every later read returns
                // the same instance.
                if (_info != null) return _info;
                var managerFilesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup("ManagerViewCompleteTaskGroupId", "ManagerViewAssignUsersGroupId", "ManagerView_ReleaseTask_GroupId");
                // The trailing 0 goes to the same constructor position where
                // DownloadAllFilesCommand passes 1.
                _info = new ManagerFilesCommandInfo(ActionNames.CompleteTaskCommand.ToString(), StringResources.CompleteTaskCommand_Name, StringResources.CompleteTaskCommand_ToolTip, managerFilesCommandGroup, 0);

                return _info;
            }
        }

        /// <summary>
        /// The null check runs first, so AllowsOperation is never called without a project.
        /// </summary>
        public bool IsVisible => _condition.Project != null && _condition.Project.AllowsOperation("CompleteTaskFileInLanguageCloudOperation");

        public override void Execute(object parameter)
        {
            // All three values are read from the condition at the moment of execution, not
            // captured earlier.
            _completeTaskWorker.ExecuteAsync(_condition.Project, _condition.SelectedTasks, _condition.Files);
        }

        public override bool CanExecute(object parameter)
        {
            // Enablement comes only from the condition's Value; IsVisible is not consulted here.
            return _condition.Value;
        }

        private void _condition_ValueChanged(ICondition a)
        {
            OnCanExecuteChanged();
        }

        #region IManagerFileCommand Members

        /// <summary>
        /// Explicit interface member that forwards to the base class Icon property.
        /// </summary>
        DrawingImage IManagerFileCommand.Icon
        {
            get
            {
                return Icon;
            }
            set
            {
                Icon = value;
            }
        }

        void IManagerFileCommand.OnCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        #endregion

        #region ICommand Members

        /// <summary>
        /// Handlers added through the ICommand interface are attached to the base class event, so
        /// they share one invocation list with handlers added directly.
        /// </summary>
        event EventHandler ICommand.CanExecuteChanged
        {
            add
            {
                CanExecuteChanged += value;
            }
            remove
            {
                CanExecuteChanged -= value;
            }
        }

        #endregion

        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly ICompleteTaskWorker _completeTaskWorker;
        private readonly ISelectedFileForCompleteTaskCondition _condition;
    }
}
