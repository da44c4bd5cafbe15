/*
 * Lets the user download one or more cloud-based projects from the project list. The command keeps
 * the latest selection from SelectedProjectChangedEvent. CanExecute and Execute pick their targets
 * the same way. A Guid parameter that belongs to the current selection expands to the whole
 * selection. A Guid outside the selection targets only that project, and no Guid means the
 * selection itself. CanExecute may try a silent login before asking the downloader whether
 * anything can be downloaded, while Execute builds one DownloadCloudProjectOperation per project
 * and hands the map to ICloudProjectsDownloader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.ProjectApi.Events;
using SelectedProjectChangedEvent = Garletor.ProjectApi.Events.SelectedProjectChangedEvent;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Actions;
using Garletor.ProjectApi.Implementation.Specification;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class DownloadCloudProjectCommand : AbstractManagerCommand
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ICloudProjectsDownloader _cloudProjectsDownloader;
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IDownloadProjectNotifier _downloadProjectNotifier;
        private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
        /// <summary>
        /// Latest selection pushed by SelectedProjectChangedEvent; it stays null until the first
        /// event arrives, and CanExecute treats null as nothing selected.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public DownloadCloudProjectCommand(ILanguageCloudService languageCloudService,
            ICloudProjectsDownloader cloudProjectsDownloader,
            IEventAggregator eventAggregator,
            IProjectManagementService projectManagementService,
            IApiClientBuilder apiClientBuilder,
            ILoggerFactory loggerFactory,
            IDownloadProjectNotifier downloadProjectNotifier,
            ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder)
        {
            _languageCloudService = languageCloudService;
            _cloudProjectsDownloader = cloudProjectsDownloader;
            _eventAggregator = eventAggregator;
            _projectManagementService = projectManagementService;
            _apiClientBuilder = apiClientBuilder;
            _loggerFactory = loggerFactory;
            _downloadProjectNotifier = downloadProjectNotifier;
            _languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
            // Keeps _selectedProjects current, so CanExecute and Execute read the selection from
            // this field instead of asking for it.
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }

        /// <summary>
        /// A new ManagerCommandInfo is created on every read of Info; nothing is cached.
        /// </summary>
        public IManagerCommandInfo Info => new ManagerCommandInfo(ActionNames.DownloadCloudProject.ToString(), StringResources.DownloadCloudProjectAction_Text, StringResources.DownloadCloudProjectAction_ToolTip, (int)TelvoDexIconName.CloudReady, Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor.ActionsBased);

        public override bool CanExecute(object parameter)
        {
            var projects = new List<IProject>();

            // Example: with projects A and B selected, a Guid for A targets both A and B. A Guid
            // for an unselected project C targets only C, and only if C is found in the project
            // management service.
            if (parameter is Guid)
            {
                var guid = (Guid)parameter;
                var projectToDownload = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == guid);

                if (_selectedProjects != null && _selectedProjects.Any(p => p.Guid == guid))
                {
                    projects = _selectedProjects.ToList();
                }
                else if (projectToDownload is not null)
                {
                    projects.Add(projectToDownload);
                }
            }
            else if (_selectedProjects != null && _selectedProjects.Any())
            {
                projects = _selectedProjects.ToList();
            }

            // An unknown Guid, an empty selection or a selection that was never set all leave the
            // list empty, so the command is disabled.
            if (!projects.Any())
            {
                return false;
            }

            // Login is checked only when at least one target is cloud based. EnsureLoggedIn is
            // told not to show a dialog, so CanExecute never prompts the user, and the status is
            // read again because the silent attempt may not succeed.
            if (projects.Any(p => p is not null && p.IsCloudBased))
            {
                if (!_languageCloudService.ApiContext.HasAccountLoggedIn)
                {
                    _languageCloudService.EnsureLoggedIn(new LoginInformation() { ShowLoginDialog = false });
                    if (!_languageCloudService.ApiContext.HasAccountLoggedIn)
                    {
                        return false;
                    }
                }
            }

            // The check operation passes a null account id to BuildWithMultiTenant, whereas
            // Execute passes each project's AccountId.
            var operation = BuildOperation(null);
            return _cloudProjectsDownloader.HasDownloadableProjects(projects.ToArray(), operation);
        }

        public override void Execute(object parameter)
        {
            var projects = new List<IProject>();

            // Target resolution mirrors CanExecute but without its empty and null guards, so it
            // assumes CanExecute returned true for the same parameter.
            if (parameter is Guid)
            {
                var guid = (Guid)parameter;
                var projectToDownload = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == guid);

                if (_selectedProjects != null && _selectedProjects.Any(p => p.Guid == guid))
                {
                    projects = _selectedProjects.ToList();
                }
                else
                {
                    projects.Add(projectToDownload);
                }
            }
            else
            {
                projects = _selectedProjects.ToList();
            }

            // Each project gets its own operation built with that project's AccountId;
            // Dictionary.Add throws ArgumentException if the same key appears twice in the list.
            var projectsD = new Dictionary<IProject, IProjectOperation>();
            projects.ForEach(p => projectsD.Add(p, BuildOperation(p.AccountId)));


            _cloudProjectsDownloader.DownloadCloudProjects(projectsD);
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            _selectedProjects = e.SelectedProjects;
        }

        /// <summary>
        /// Assembles a new download operation on every call. It uses a multi-tenant StudioBFF
        /// client for the given account, an InCloudProjectSpecification and a CloudExceptionParser
        /// wrapping a logger created for DownloadCloudProjectAction. It also adds a project
        /// integrator built over the project management service.
        /// </summary>
        private DownloadCloudProjectOperation BuildOperation(string accountId)
        {
            var studioBFFService = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(accountId);
            var specification = new InCloudProjectSpecification();
            var logger = new CloudExceptionParser(_loggerFactory.CreateLogger<DownloadCloudProjectAction>());
            var projectIntegrator = _languageCloudProjectIntegratorBuilder.Build(_projectManagementService);

            return new DownloadCloudProjectOperation(specification,
                _eventAggregator,
                studioBFFService,
                projectIntegrator,
                logger,
                _downloadProjectNotifier);
        }
    }
}
