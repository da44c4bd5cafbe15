/*
 * Menu command for GroupShare projects that sets the selected files' phase to Finalisation,
 * reusing the check-in and enablement logic of ChangePhaseCommand. It adds menu metadata, which is
 * built once on first request. It is visible only when the condition's project is a GroupShare
 * project. The explicit interface members route the interface's Icon, OnCanExecuteChanged and
 * CanExecuteChanged to the members inherited from the base class, so both views of the command
 * share one state.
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
    public class FinalisationGsCommand : ChangePhaseCommand, IManagerFileMenuBarCommand
    {
        private IManagerFilesCommandInfo _info;

        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        
        public FinalisationGsCommand(
            IEventAggregator eventAggregator, 
            IProjectPhasesService projectPhasesService, 
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory, 
            ISelectedFileCanBeAssignedCondition selectedFileCanBeAssignedCondition) 
            : base(
                eventAggregator,
                projectPhasesService, 
                FilePhase.Finalisation,
                selectedFileCanBeAssignedCondition) 
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                // Built lazily and cached, so every later read returns the same info object and
                // the group factory is called only once per instance.
                if (_info == null)
                {
                    var managerFilesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewChangePhaseGroupId", 
                        "ManagerViewGetFileVersionGroupId",
                        "ManagerViewAssignUsersGroupId", StringResources.ManagerView_ChangeFilePhase_GroupTitle);

                    // Requests the group with the same arguments as PreparationGsCommand; only the
                    // action name, the texts and the last argument differ.
                    _info = new ManagerFilesCommandInfo(ActionNames.ChangeFilePhaseToFinalisation.ToString(),
                        StringResources.ChangeFilePhase_Finalization_Name, StringResources.ChangeFilePhase_Finalization_Tooltip,
                        managerFilesCommandGroup, 3);
                }
                return _info;
            }
        }

        public bool IsVisible
        {
            // A null project yields false rather than throwing, so the command stays hidden when
            // the condition has no project.
            get { return _condition.Project != null && _condition.Project.ProjectType == ProjectType.GroupShare; }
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
