/*
 * Menu command that assigns users to the review phase, passing FilePhase.Review to the shared
 * assign-users base that performs the assignment and tracks enablement. Its menu description is
 * created on the first read of Info and then reused from a field. Visibility depends only on the
 * project currently held by the selection condition, which must be of the vendor-management type.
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
    public class AssignUsersReviewPhaseCommand : AssignUsersCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        /// <summary>
        /// Holds the description once built; null before the first Info read.
        /// </summary>
        private IManagerFilesCommandInfo _managerFilesCommandInfo;

        public AssignUsersReviewPhaseCommand(IEventAggregator eventAggregator, IProjectServerAssignmentService projectServerAssignmentService, ICommandsGroupHeaderFactory commandsGroupHeaderFactory, ISelectedFileCanBeAssignedCondition selectedFileCanBeAssignedCondition)
            : base(eventAggregator,
                projectServerAssignmentService,
                FilePhase.Review,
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
                    // These ids and this title are identical across the assign-users commands, so
                    // they describe one shared group.
                    var commandsGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup("ManagerViewAssignUsersGroupId", "ManagerViewChangePhaseGroupId", "ManagerViewCompleteTaskGroupId", StringResources.ManagerView_AssignUsers_GroupTitle);
                    // Order 2 places review after Preparation 0 and Translation 1 and before
                    // Finalisation 3.
                    _managerFilesCommandInfo = new ManagerFilesCommandInfo(ActionNames.AssignReview.ToString(), StringResources.AssignUsers_Review_Name, StringResources.AssignUsers_Review_Tooltip, commandsGroup, 2);
                }
                return _managerFilesCommandInfo;
            }
        }

        /// <summary>
        /// Evaluated on each read, so visibility follows the current selection; a null project
        /// yields false.
        /// </summary>
        public bool IsVisible => _condition.Project is { ProjectType: ProjectType.GarletorVendorManagement };
    }
}
