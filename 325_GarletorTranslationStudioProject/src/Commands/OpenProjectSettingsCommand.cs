using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;
using SelectedProjectChangedEvent = Garletor.ProjectApi.Events.SelectedProjectChangedEvent;

namespace Garletor.TranslationStudio.ProjectManagement.Commands
{
    /// <summary>
    /// Opens settings for the selected projects. The executer decides which selections qualify.
    /// </summary>
    public class OpenProjectSettingsCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IOpenProjectSettingsExecuter _openProjectSettingsExecuter;
        /// <summary>
        /// This is null until the first selection event arrives.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public OpenProjectSettingsCommand(IEventAggregator eventAggregator, IOpenProjectSettingsExecuter openProjectSettingsExecuter)
        {
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
            _openProjectSettingsExecuter = openProjectSettingsExecuter;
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
                return new ManagerCommandInfo(ActionNames.ProjectSettings.ToString(),
                                              StringResources.ProjectSettingsCommand_Name,
                                              StringResources.ProjectSettingsCommand_ToolTip,
                                              0);
            }
        }

        /// <summary>
        /// Names the project operation for this command. The shown code never uses it itself.
        /// </summary>
        public string OperationId { get { return "OpenSettingsOperation"; } }

        #endregion

        /// <summary>
        /// Determines whether this instance can execute for the selected projects.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>True if the command can be executed otherwise False</returns>
        public override bool CanExecute(object parameter)
        {
            // The executer gets the selection as stored, which is null before any selection is
            // published.
            return _openProjectSettingsExecuter.CanOpenProjectSettings(_selectedProjects);
        }

        /// <summary>
        /// Opens the settings of the selected projects.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override void Execute(object parameter)
        {
            _openProjectSettingsExecuter.OpenProjectSettings(_selectedProjects);
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            _selectedProjects = e.SelectedProjects;
        }
    }
}
