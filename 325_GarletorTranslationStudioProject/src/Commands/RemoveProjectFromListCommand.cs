using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Events;

namespace Garletor.TranslationStudio.ProjectManagement.Commands
{
    /// <summary>
    /// After the user confirms, closes the selected projects, clears their recent documents and
    /// unsubscribes the cloud ones.
    /// </summary>
    public class RemoveProjectFromListCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IMessageService _messageService;
        private readonly IEditorService _editorService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        private IList<IProject> _selectedProjects;

        public RemoveProjectFromListCommand(IMessageService messageService, IEditorService editorService, IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
        {
            _messageService = messageService;
            _editorService = editorService;
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }

        #region IManagerCommand Members

        /// <summary>
        /// Gets the manager command's info, contains action name, command name and command tooltip.
        /// Each command implementation must know its action, but not the fully-qualified command name or the tooltip.
        /// </summary>
        public IManagerCommandInfo Info
        {
            get 
            {
                return new ManagerCommandInfo(ActionNames.RemoveFromList.ToString(),
                         StringResources.RemoveProjectFromListCommand_Name,
                         StringResources.RemoveProjectFromListCommand_ToolTip, 10);
            }
        }
        #endregion

        /// <summary>
        /// Determines whether this instance can execute, what sort of project selection it accepts,
        /// i.e. any number of Projects.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        ///     <c>true</c> if this instance can execute the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(object parameter)
        {
            // Every selected project must be non-null, not disabled, and not waiting for folder
            // structure migration. An empty or null selection disables the command.
            return _selectedProjects != null && _selectedProjects.Any() &&
                   _selectedProjects.All(
                       p => p != null && 
                            !p.IsProjectDisabled && 
                            p.FolderStructureMigration != FolderStructureMigrationStatus.MigrationRequired);
                   
        }

        /// <summary>
        /// Closes the selected projects and removes them from the list of projects.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override void Execute(object parameter)
        {
            // Close the selected projects
            if (_messageService.AskYesNoQuestion(StringResources.CloseProjectsAction_Question) == Buttons.Yes)
            {
                // Nothing is closed unless the user answers Yes.
                _projectManagementService.CloseProjects(_selectedProjects);

                // Remove recent documents from the specified projects
                _editorService.RemoveRecentDocumentsFromProjects(_selectedProjects.ToArray());
                
                // Only projects with IsLCProject set are passed on by their Guid. If none qualify,
                // the event still goes out with an empty sequence.
                _eventAggregator.Publish(new UnsubscribeCloudProjectEvent(_selectedProjects.Where(p => p.IsLCProject).Select(p => p.Guid)));
            }
        }

        /// <summary>
        /// The list comes from the event as is. Execute reads the latest value, so it relies on
        /// CanExecute having checked it.
        /// </summary>
        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            _selectedProjects = e.SelectedProjects;
        }
    }
}
