/*
 * Menu command that undoes the check-out of a selected file in a GroupShare project and then
 * broadcasts that the project's files changed. An undo-check-out condition supplies the project,
 * the files and the enabled flag, and its ValueChanged event is forwarded as CanExecuteChanged.
 * Menu info is built once on first access. The explicit interface members send Icon and change
 * notifications through the base class.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands
{
    public class UndoCheckOutFileCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        #region - fields and constructor -

        private readonly IEventAggregator _eventAggregator;
        private readonly IUndoCheckOutWorker _undoCheckOutWorker;

        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;

        /// <summary>
        /// All reads of project, files and availability go through this one condition.
        /// </summary>
        private readonly ISelectedUndoCheckOutCondition _condition;
        private IManagerFilesCommandInfo _info;

        public UndoCheckOutFileCommand(
            IEventAggregator eventAggregator, 
            IUndoCheckOutWorker undoCheckOutWorker, 
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory, 
            ISelectedUndoCheckOutCondition condition)
        
        {
            _eventAggregator = eventAggregator;
            _undoCheckOutWorker = undoCheckOutWorker;

            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _condition = condition;
            // Relays each condition change so bound controls re-query CanExecute.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        #endregion

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    // Its first group ID differs from the one the version commands pass, and no
                    // title is given.
                    var managerFilesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewCanceCheckOutGroupId", 
                        "ManagerViewCheckOutGroupId",
                        "ManagerViewGetFileVersionGroupId",
                        null);

                    // Cached after this first build; later reads return the same instance.
                    _info = new ManagerFilesCommandInfo(ActionNames.UndoCheckOut.ToString(),
                        StringResources.UndoCheckOutCommand_Name, 
                        StringResources.UndoCheckOutCommand_Description, 
                        managerFilesCommandGroup, 1);
                }
                return _info;
            }
        }

        public bool IsVisible
        {
            // Hidden when the condition has no project or the project is not GroupShare.
            get { return _condition.Project != null && _condition.Project.ProjectType == ProjectType.GroupShare; }
        }

        public override bool CanExecute(object parameter)
        {
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            // Only the first selected file is passed to the worker, whatever the number selected.
            _undoCheckOutWorker.Execute(_condition.Project, _condition.Files[0]);
            // Published after the worker call returns and keyed by the project's Guid, so
            // listeners can reload that project's files.
            _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
        }

        void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }

        DrawingImage IManagerFileCommand.Icon
        {
            get { return Icon; }
            set { Icon = value; }
        }

        void IManagerFileCommand.OnCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        event EventHandler ICommand.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }
    }
}
