/*
 * Menu command that moves the selected files to the translation phase, delegating the work to
 * ChangePhaseCommand with FilePhase.Translation, the phase service and the shared selection
 * condition. It supplies a cached menu description and a visibility rule. Info creates the
 * description once, on first access, and returns that instance afterwards. Visibility requires the
 * selected project to be of the vendor-management type.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands.ChangePhase
{
    public class TranslationGsCommand : ChangePhaseCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        /// <summary>
        /// Holds the description after the first Info read, and null before it.
        /// </summary>
        private IManagerFilesCommandInfo _info;

        public TranslationGsCommand(
            IEventAggregator eventAggregator,
            IProjectPhasesService projectPhasesService,
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            ISelectedFileCanBeAssignedCondition selectedFileCanBeAssignedCondition)
            : base(
                eventAggregator,
                projectPhasesService,
                FilePhase.Translation,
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
                    // Uses the same group arguments as ReviewGsCommand, led by the change-phase
                    // group id.
                    var commandsGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup("ManagerViewChangePhaseGroupId", "ManagerViewGetFileVersionGroupId", "ManagerViewAssignUsersGroupId", StringResources.ManagerView_ChangeFilePhase_GroupTitle);
                    // Order 1 puts translation before ReviewGsCommand's order 2 in the
                    // change-phase entries.
                    _info = new ManagerFilesCommandInfo(ActionNames.TranslationGs.ToString(), StringResources.ChangeFilePhase_Translation_Name, StringResources.ChangeFilePhase_Translation_Tooltip, commandsGroup, 1);
                }
                return _info;
            }
        }
        /// <summary>
        /// False when no project is selected, because a null Project does not match the pattern.
        /// </summary>
        public bool IsVisible => _condition.Project is { ProjectType: ProjectType.GarletorVendorManagement };
    }
}
