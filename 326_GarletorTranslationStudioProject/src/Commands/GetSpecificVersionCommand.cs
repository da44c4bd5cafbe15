/*
 * Menu command that retrieves a former version of one file from a GroupShare project through a
 * dedicated worker. Its enabled state follows the specific-file condition, whose ValueChanged
 * event is turned into CanExecuteChanged. It is visible only when that condition holds a
 * GroupShare project. Menu info is created once and cached, and the explicit interface members
 * share the base class's Icon and change event.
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
    public class GetSpecificVersionCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        #region - fields and constructor -

        private readonly IEventAggregator _eventAggregator;
        private readonly IGetSpecificFileVersionWorker _getSpecificFileVersionWorker;

        private readonly ISelectedGetSpecificFileCondition _condition;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private IManagerFilesCommandInfo _info;

        public GetSpecificVersionCommand(
            IEventAggregator eventAggregator,
            IGetSpecificFileVersionWorker getSpecificFileVersionWorker, 
            ISelectedGetSpecificFileCondition condition,
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory)
        {
            _eventAggregator = eventAggregator;
            _getSpecificFileVersionWorker = getSpecificFileVersionWorker;

            _condition = condition;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            // Hooked after both fields are set; each condition change makes bound controls ask
            // CanExecute again.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        #endregion

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    // Requests the group with the same arguments as GetLatestVersionCommand.
                    var managerFilesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewGetFileVersionGroupId",
                        "ManagerViewCanceCheckOutGroupId",
                        "ManagerViewChangePhaseGroupId",
                        null);

                    // The last argument is 1 here and 0 in GetLatestVersionCommand; apart from the
                    // action and texts, that is the only difference between their info.
                    _info = new ManagerFilesCommandInfo(ActionNames.GetCopyOfFormerVersion.ToString(),
                        StringResources.ProjectServer_GetSpecificFileVersion_Name,
                        StringResources.ProjectServer_GetSpecificFileVersion_Description,
                        managerFilesCommandGroup, 1);
                }
                return _info;
            }
        }

        public bool IsVisible
        {
            // False when the condition has no project, so a missing project hides the command
            // instead of throwing.
            get { return _condition.Project != null && _condition.Project.ProjectType == ProjectType.GroupShare; }
        }

        public override bool CanExecute(object parameter)
        {
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            // Only the first entry of Files is passed, cast to ILanguageFile, so the worker acts
            // on a single file however many are selected.
            _getSpecificFileVersionWorker.Execute(_condition.Project, (ILanguageFile)_condition.Files[0]);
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
