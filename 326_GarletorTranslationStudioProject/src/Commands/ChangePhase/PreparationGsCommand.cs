/*
 * Preparation counterpart of FinalisationGsCommand: it passes FilePhase.Preparation to
 * ChangePhaseCommand, so executing it checks in the condition's files under that phase. Menu info
 * is created on first access and then reused. Visibility is limited to GroupShare projects. The
 * explicitly implemented interface members delegate to the inherited Icon, OnCanExecuteChanged and
 * CanExecuteChanged, so the interface view and the base view stay one.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands.ChangePhase
{
    public class PreparationGsCommand : ChangePhaseCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private IManagerFilesCommandInfo _info;

        public PreparationGsCommand(
            IEventAggregator eventAggregator, 
            IProjectPhasesService projectPhasesService, 
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory, 
            ISelectedFileCanBeAssignedCondition selectedFileCanBeAssignedCondition) 
            : base(
                eventAggregator,
                projectPhasesService, 
                FilePhase.Preparation, 
                selectedFileCanBeAssignedCondition) 
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                // The null check makes the info a one-time build; the factory is not consulted
                // again after the first read.
                if (_info == null)
                {
                    var managerFilesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewChangePhaseGroupId", 
                        "ManagerViewGetFileVersionGroupId",
                        "ManagerViewAssignUsersGroupId",StringResources.ManagerView_ChangeFilePhase_GroupTitle);

                    // Uses the same group arguments as the Finalisation command, so both request
                    // the group identically; the final argument here is 0 where that command
                    // passes 3.
                    _info = new ManagerFilesCommandInfo(ActionNames.ChangeFilePhaseToPreparation.ToString(),
                        StringResources.ChangeFilePhase_Preparation_Name,
                        StringResources.ChangeFilePhase_Preparation_Tooltip,
                        managerFilesCommandGroup, 0);
                }
                return _info;
            }
        }

        public bool IsVisible
        {
            get
            {
                // Short-circuiting keeps ProjectType from being read when the condition has no
                // project.
                return _condition.Project != null &&
                    _condition.Project.ProjectType == ProjectType.GroupShare;
            }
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
