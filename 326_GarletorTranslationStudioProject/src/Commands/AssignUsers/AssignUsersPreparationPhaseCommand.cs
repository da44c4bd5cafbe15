/*
 * Menu command that assigns users to the preparation phase. It reuses the base class's Execute and
 * CanExecute and supplies only FilePhase.Preparation, a lazily built menu description and a
 * visibility rule. Info creates the description once and returns the cached instance afterwards.
 * The entry is visible only when the selected project has the vendor-management project type.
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
    public class AssignUsersPreparationPhaseCommand : AssignUsersCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        /// <summary>
        /// Cache for Info; null until the getter first runs.
        /// </summary>
        private IManagerFilesCommandInfo _managerFilesCommandInfo;

        public AssignUsersPreparationPhaseCommand(IEventAggregator eventAggregator, IProjectServerAssignmentService projectServerAssignmentService, ICommandsGroupHeaderFactory commandsGroupHeaderFactory, ISelectedFileCanBeAssignedCondition selectedFileCanBeAssignedCondition)
            : base(eventAggregator,
                projectServerAssignmentService,
                FilePhase.Preparation,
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
                    // The group arguments match the other assign-users commands, so this entry
                    // joins the same group as theirs.
                    var commandsGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup("ManagerViewAssignUsersGroupId", "ManagerViewChangePhaseGroupId", "ManagerViewCompleteTaskGroupId", StringResources.ManagerView_AssignUsers_GroupTitle);
                    // Order 0 makes preparation the first entry among the assign commands;
                    // Translation, Review and Finalisation use 1, 2 and 3.
                    _managerFilesCommandInfo = new ManagerFilesCommandInfo(ActionNames.AssignPreparation.ToString(), StringResources.AssignUsers_Preparation_Name, StringResources.AssignUsers_Preparation_Tooltip, commandsGroup, 0);
                }
                return _managerFilesCommandInfo;
            }
        }

        /// <summary>
        /// A null Project fails the property pattern, so the result is false rather than an
        /// exception.
        /// </summary>
        public bool IsVisible => _condition.Project is {ProjectType: ProjectType.GarletorVendorManagement};
    }
}
