/*
 * Opens the selected project's details page in the browser from the files view menu. The command
 * remembers only the first project of each SelectedProjectChangedEvent and raises
 * CanExecuteChanged on every change. It is visible for cloud-based or LC projects and enabled when
 * the user is also logged in. Execute builds the details URL from the project's Guid and the
 * selected tenant.
 */
using System;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class OpenProjectInCloudFromFileCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly IProcessStarter _processStarter;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private IManagerFilesCommandInfo _info;
        /// <summary>
        /// First selected project, or null when the event carries no list or an empty one.
        /// </summary>
        private IProject _selectedProject;

        public OpenProjectInCloudFromFileCommand(
            ILanguageCloudService languageCloudService,
            ILanguageCloudUriHelper languageCloudUriHelper, 
            IProcessStarter processStarter,
            IEventAggregator eventAggregator, 
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory)
        {
            _languageCloudService = languageCloudService;
            _languageCloudUriHelper = languageCloudUriHelper;
            _processStarter = processStarter;
            _eventAggregator = eventAggregator;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
        }
        
        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    var commandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewOpenProjectInCloudGroupId",
                        "ManagerView_ReleaseTask_GroupId",
                        "ManagerViewOpenFileInCloudGroupId");

                    // Cached after the first read, so the group lookup runs once per instance.
                    _info = new ManagerFilesCommandInfo(
						ActionNames.OpenProjectInCloudFilesRightClick.ToString(),
						StringResources.OpenProjectInCloud_CommandName,
						StringResources.OpenProjectInCloud_CommandDescription,
                        commandGroup, 0);
                }

                return _info;
            }
        }
        public bool IsVisible => _selectedProject != null && (_selectedProject.IsCloudBased || _selectedProject.IsLCProject);

        /// <summary>
        /// Reuses IsVisible, so a hidden command is never enabled, whatever the login state.
        /// </summary>
        public override bool CanExecute(object parameter) => _languageCloudService.IsLoggedIn() && IsVisible;

        public override void Execute(object parameter)
        {
            // Assumes CanExecute passed, because _selectedProject is dereferenced without a null
            // check. The Guid goes through ConvertToMongoId and is formatted into
            // ProjectDetailsUrl.
            var id = GuidToMongoIdConverter.ConvertToMongoId(_selectedProject.Guid);
            var url = _languageCloudUriHelper.GetLocalizedAccountWebpage(_languageCloudService.ApiContext.SelectedTenantId, string.Format(Constants.ProjectDetailsUrl, id));
            _processStarter.StartBrowser(url);
        }

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent projectChangedEvent)
        {
            // The null-conditional keeps a null SelectedProjects list from throwing;
            // FirstOrDefault then yields null for an empty list.
            _selectedProject = projectChangedEvent.SelectedProjects?.FirstOrDefault();
            OnCanExecuteChanged();
        }
    }
}
