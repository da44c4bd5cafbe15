/*
 * Menu command that moves the selected files to the review phase by handing FilePhase.Review, the
 * phase service and the shared selection condition to ChangePhaseCommand. This type adds only the
 * menu description and the visibility rule. Info builds the description on first use and caches
 * it. The command is visible only for projects of the vendor-management type.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands.ChangePhase
{
    public class ReviewGsCommand : ChangePhaseCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        /// <summary>
        /// Cached description; null until Info is first read.
        /// </summary>
        private IManagerFilesCommandInfo _info;

        public ReviewGsCommand(IEventAggregator eventAggregator, IProjectPhasesService projectPhasesService, ICommandsGroupHeaderFactory commandsGroupHeaderFactory, ISelectedFileCanBeAssignedCondition selectedFileCanBeAssignedCondition)
            : base(eventAggregator,
                projectPhasesService,
                FilePhase.Review,
                selectedFileCanBeAssignedCondition)
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    // The first id here is the change-phase group rather than the assign-users
                    // one, so these arguments differ from those of the assign commands.
                    var commandsGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup("ManagerViewChangePhaseGroupId", "ManagerViewGetFileVersionGroupId", "ManagerViewAssignUsersGroupId", StringResources.ManagerView_ChangeFilePhase_GroupTitle);
                    // Order 2 places this entry after TranslationGsCommand, which uses 1 with the
                    // same group arguments.
                    _info = new ManagerFilesCommandInfo(ActionNames.ReviewGs.ToString(), StringResources.ChangeFilePhase_Review_Name, StringResources.ChangeFilePhase_Review_Tooltip, commandsGroup, 2);
                }
                return _info;
            }
        }

        /// <summary>
        /// Reads the condition's current project; a null project fails the pattern and hides the
        /// command.
        /// </summary>
        public bool IsVisible => _condition.Project is {ProjectType: ProjectType.GarletorVendorManagement};
    }
}
