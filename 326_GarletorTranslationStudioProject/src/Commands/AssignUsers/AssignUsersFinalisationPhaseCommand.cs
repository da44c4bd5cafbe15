/*
 * Menu command that assigns users to the finalisation phase. Execution and enablement come from
 * the base class; this type adds only the menu description and the visibility rule. The
 * description is built on the first read of Info and cached, so later reads return the same
 * object. The command is shown only while the selected project is of the vendor-management type.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Commands.AssignUser;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands.AssignUsers
{
    public class AssignUsersFinalisationPhaseCommand : AssignUsersCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        /// <summary>
        /// Stays null until Info is first read, then holds the cached description.
        /// </summary>
        private IManagerFilesCommandInfo _managerFilesCommandInfo;

        public AssignUsersFinalisationPhaseCommand(IEventAggregator eventAggregator, IProjectServerAssignmentService projectServerAssignmentService, ICommandsGroupHeaderFactory commandsGroupHeaderFactory, ISelectedFileCanBeAssignedCondition selectedFileCanBeAssignedCondition)
            : base(eventAggregator,
                projectServerAssignmentService,
                FilePhase.Finalisation,
                selectedFileCanBeAssignedCondition)
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_managerFilesCommandInfo == null)
                {
                    // Each of the four assign-users commands passes these same three ids and
                    // title, so they all describe the same group.
                    var commandsGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup("ManagerViewAssignUsersGroupId", "ManagerViewChangePhaseGroupId", "ManagerViewCompleteTaskGroupId", StringResources.ManagerView_AssignUsers_GroupTitle);
                    // Order 3 puts this entry last among the assign commands, after Preparation 0,
                    // Translation 1 and Review 2.
                    _managerFilesCommandInfo = new ManagerFilesCommandInfo(ActionNames.AssignFinalisation.ToString(), StringResources.AssignUsers_Finalisation_Name, StringResources.AssignUsers_Finalisation_Tooltip, commandsGroup, 3);
                }
                return _managerFilesCommandInfo;
            }
        }

        /// <summary>
        /// The property pattern gives false when Project is null, so no separate null check is
        /// needed.
        /// </summary>
        public bool IsVisible => _condition.Project is {ProjectType: ProjectType.GarletorVendorManagement};
    }
}
