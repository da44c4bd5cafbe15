/*
 * Opens project files and shows them in the projects view. OpenProject asks the file opener for a
 * path, owned by the studio window, and unless the user cancels hands it to OpenSpecificProject.
 * That method checks the path with the validator and adds it through the projects view service.
 * For a project whose IsLCProject is set it publishes a cloud subscription event carrying the
 * project Guid, and it then switches to the projects view.
 */
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.LanguageCloud;

namespace Garletor.TranslationStudio.ProjectManagement.Services;

internal class OpenProjectServices : IOpenProjectServices
{
    private readonly IFileOpener _fileOpener;
    private readonly IMessageService _messageService;
    private readonly IFilePathValidator _filePathValidator;
    private readonly IViewSwitcher _viewSwitchHelper;
    private readonly IProjectsViewService _projectsViewService;
    private readonly IEventAggregator _eventAggregator;
    private readonly IStudioWindow _studioWindow;

    public OpenProjectServices(IFileOpener fileOpener, IMessageService messageService, IFilePathValidator filePathValidator, IStudioWindow studioWindow, 
        IViewSwitcher viewSwitchHelper, IProjectsViewService projectsViewService, IEventAggregator eventAggregator)
    {
        _fileOpener = fileOpener;
        _messageService = messageService;
        _filePathValidator = filePathValidator;
        _studioWindow = studioWindow;
        _viewSwitchHelper = viewSwitchHelper;
        _projectsViewService = projectsViewService;
        _eventAggregator = eventAggregator;
    }

    public void OpenProject()
    {
        var projectResponse = _fileOpener.OpenProject(_studioWindow.DefaultOwnerWindow);
        if (projectResponse.ActionWasCanceled)
        {
            return;
        }

        // The opened project is not needed here, so the out value is discarded.
        OpenSpecificProject(projectResponse.FilePath, out _);
    }

    public void OpenSpecificProject(string filePath, out Garletor.ProjectApi.IProject project)
    {
        if (!_filePathValidator.IsProjectPathValid(filePath))
        {
            _messageService.ShowError(StringResources.OpenProjectFile_WrongFileExtension);
            // An invalid path shows an error, sets project to null and skips both adding and the
            // view switch.
            project = null;
            return;
        }

        // AddProjects may return null or an empty sequence; either leaves project null, and the
        // view switch below still runs.
        project = _projectsViewService.AddProjects(new[] { filePath })?.FirstOrDefault();
        if (project != null)
        {
            if (project.IsLCProject)
            {
                _eventAggregator.Publish(new SubscribeCloudProjectEvent(project.Guid));
            }
        }
        _viewSwitchHelper.TrySwitchToProjectsView();
    }
}
