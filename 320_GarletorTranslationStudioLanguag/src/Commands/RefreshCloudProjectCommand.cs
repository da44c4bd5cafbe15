/*
 * Reloads LC projects that failed at startup. The command tracks the selection and is enabled only
 * when, after a silent login check, some selected project is an LC project with status
 * StartupError. Execute asks the project management service to refresh every selected project
 * concurrently. Once all of those refreshes have finished, it refreshes the project list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform.Controls.Controls;
using MenuControlComboBox = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.ProjectApi.Events;
using SelectedProjectChangedEvent = Garletor.ProjectApi.Events.SelectedProjectChangedEvent;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class RefreshCloudProjectCommand : AbstractManagerCommand
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Created by Info on first read and reused after that.
        /// </summary>
        private IManagerCommandInfo _managerCommandInfo;
        private IList<IProject> _selectedProjects;

        public RefreshCloudProjectCommand(ILanguageCloudService languageCloudService, IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
        {
            _languageCloudService = languageCloudService;
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }

        public IManagerCommandInfo Info
        {
            get
            {
                if (_managerCommandInfo == null)
                {
                    _managerCommandInfo = new ManagerCommandInfo(ActionNames.RefreshCloudProjects.ToString(),
                        StringResources.RefreshCloudProjectsAction_Text,
                        StringResources.RefreshCloudProjectCommand_Description, (int) TelvoDexIconName.RefreshFile,
                        MenuControlComboBox.IsFor.ActionsBased);
                }
                return _managerCommandInfo;
            }
        }

        public override bool CanExecute(object parameter)
        {
            if (!_languageCloudService.ApiContext.HasAccountLoggedIn)
            {
                // Silent login attempt with no dialog; the status is read again because the
                // attempt may not succeed.
                _languageCloudService.EnsureLoggedIn(new LoginInformation() { ShowLoginDialog = false });
                if (!_languageCloudService.ApiContext.HasAccountLoggedIn)
                {
                    return false;
                }
            }
            // Example: with one healthy LC project and one in StartupError selected, Any returns
            // true, yet Execute refreshes both because it does not filter the selection.
            return _selectedProjects != null && _selectedProjects.Any(p => p != null && p.IsLCProject && p.Status == ProjectStatus.StartupError);
        }

        public override void Execute(object parameter)
        {
            // RefreshProjectsAsync is started without awaiting, so Execute returns before the
            // refresh finishes.
            RefreshProjectsAsync();
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e) => _selectedProjects = e.SelectedProjects;

        private async Task RefreshProjectsAsync()
        {
            // Select is lazy; the refresh calls start when Task.WhenAll enumerates the sequence,
            // and they then run concurrently.
            var tasks = _selectedProjects.Select(p => _projectManagementService.RefreshCloudProjectAsync(p));
            await Task.WhenAll(tasks);
            // Runs only after every per-project refresh completes; if any of them faults, awaiting
            // WhenAll rethrows and this line is skipped.
            _projectManagementService.RefreshProjects();
        }
    }
}
