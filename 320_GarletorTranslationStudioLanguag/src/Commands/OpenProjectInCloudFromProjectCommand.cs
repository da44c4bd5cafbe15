/*
 * Opens a project's details page in the browser from the projects view actions. It tracks the full
 * selection from SelectedProjectChangedEvent. It acts only when exactly one non-null project is
 * selected, that project is cloud based or an LC project, and the user is logged in.
 */
using System;
using System.Collections.Generic;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Controls.Controls;
using MenuControlComboBox = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class OpenProjectInCloudFromProjectCommand : AbstractManagerCommand
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly IProcessStarter _processStarter;
        private IList<IProject> _selectedProjects;

        public OpenProjectInCloudFromProjectCommand(
            ILanguageCloudService languageCloudService,
            ILanguageCloudUriHelper languageCloudUriHelper, 
            IProcessStarter processStarter,
            IEventAggregator eventAggregator)
        {
            _languageCloudService = languageCloudService;
            _languageCloudUriHelper = languageCloudUriHelper;
            _processStarter = processStarter;
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }
        
        /// <summary>
        /// Info is rebuilt on every read rather than cached.
        /// </summary>
        public IManagerCommandInfo Info => 
            new ManagerCommandInfo(ActionNames.OpenProjectInCloudFilesRightClick.ToString(), 
				StringResources.OpenProjectInCloud_CommandName,
                StringResources.OpenProjectInCloud_CommandDescription, 
                (int)TelvoDexIconName.CloudBrowser, 
				MenuControlComboBox.IsFor.ActionsBased);

        public override bool CanExecute(object parameter)
        {
            // Example: two selected projects give Count 2, so the command is disabled even if both
            // are cloud projects.
            if (_selectedProjects == null || _selectedProjects.Count != 1 || _selectedProjects[0] == null) return false;

            return (_selectedProjects[0].IsCloudBased || _selectedProjects[0].IsLCProject) && _languageCloudService.IsLoggedIn();
        }

        public override void Execute(object parameter)
        {
            // The same guard is repeated, so Execute does nothing if the selection changed after
            // CanExecute ran.
            if (_selectedProjects == null || _selectedProjects.Count != 1 || _selectedProjects[0] == null) return;
            var id = GuidToMongoIdConverter.ConvertToMongoId(_selectedProjects[0].Guid);
            var url = _languageCloudUriHelper.GetLocalizedAccountWebpage(_languageCloudService.ApiContext.SelectedTenantId, string.Format(Constants.ProjectDetailsUrl, id));
            _processStarter.StartBrowser(url);
        }

        /// <summary>
        /// Only the field is updated here; no CanExecuteChanged is raised when the selection
        /// changes.
        /// </summary>
        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e) => _selectedProjects = e.SelectedProjects;
    }
}
