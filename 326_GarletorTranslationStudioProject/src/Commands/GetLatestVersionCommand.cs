/*
 * Menu command that fetches the latest version of the selected files of a GroupShare project and
 * then announces that the project's files were updated. Its enabled state comes from a get-latest
 * condition, whose ValueChanged event is relayed as CanExecuteChanged. Visibility depends on the
 * same condition's project type. Menu info is built once on first read, and explicit interface
 * members forward Icon and the change notifications to the base class.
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
    public class GetLatestVersionCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        #region - fields and constructor -

        private readonly IEventAggregator _eventAggregator;
        private readonly IGetLatestVersionWorker _getLatestVersionWorker;

        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;

        /// <summary>
        /// Supplies the project, the file list and the enabled flag; every decision in this class
        /// reads from it.
        /// </summary>
        private readonly ISelectedGetLatestFileCondition _condition;
        private IManagerFilesCommandInfo _info;

        public GetLatestVersionCommand(
            IEventAggregator eventAggregator,
            IGetLatestVersionWorker getLatestVersionWorker,
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory, 
            ISelectedGetLatestFileCondition condition)
        {
            _eventAggregator = eventAggregator;
            _getLatestVersionWorker = getLatestVersionWorker;

            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _condition = condition;
            // Relays each change of the condition's value, so bound controls re-query CanExecute.
            _condition.ValueChanged += _condition_ValueChanged;
        }
        #endregion

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    var managerFilesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewGetFileVersionGroupId",
                        "ManagerViewCanceCheckOutGroupId",
                        "ManagerViewChangePhaseGroupId",
                        null);

                    // Cached after the first build, so repeated reads return the same instance.
                    _info = new ManagerFilesCommandInfo(
                        ActionNames.GetLatestVersion.ToString(),
                        (StringResources.GetLatestVersionCommand_Name),
                        StringResources.GetLatestVersionCommand_ToolTip,
                        managerFilesCommandGroup, 0);
                }
                return _info;
            }
        }

        public bool IsVisible
        {
            get
            {
                return _condition.Project != null && _condition.Project.ProjectType == ProjectType.GroupShare;
            }
        }

        public override bool CanExecute(object parameter)
        {
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            // The whole Files list goes to the worker, unlike the specific-version and
            // undo-check-out commands, which pass only the first file.
            _getLatestVersionWorker.Execute(_condition.Project, _condition.Files);
            // Published after the worker call returns and keyed by the project's Guid, so
            // listeners for that project can refresh.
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
