/*
 * Exposes the application's projects and selections through public API types. The two builders
 * turn each internal project or language file into a new public object. In the constructor it
 * subscribes to selection changes from the projects view and the visible-files provider. From then
 * on it republishes those changes on the event aggregator as public SelectedProjectsChangedEvent
 * and SelectedFilesChangedEvent messages. The query methods build a new list on every call, and
 * the open, activate and close methods look projects up by Guid in the project management
 * service's Projects collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.API;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.API.ProjectManagement;
using MideLix.API.ProjectManagement.Events;
using MideLix.API.Projects;
using IProject = MideLix.API.Projects.IProject;
using IProjectFile = MideLix.API.Projects.IProjectFile;
using SelectedFilesChangedEvent = MideLix.API.ProjectManagement.Events.SelectedFilesChangedEvent;

namespace Garletor.TranslationStudio.ProjectManagement.PublicAPI
{
	internal class PublicProjectsRegistry : IProjectsRegistry
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IProjectsViewService _projectsViewService;
		private readonly IVisibleFilesProvider _visibleFilesProvider;
		private readonly Desktop.Platform.Services.IEventAggregator _eventAggregator;
		private readonly IPublicApiProjectBuilder _publicAPIProjectBuilder;
		private readonly IPublicApiFilesBuilder _publicApiFilesBuilder;

		public PublicProjectsRegistry(IProjectManagementService projectManagementService,
									  IProjectsViewService projectsViewService,
									  IVisibleFilesProvider visibleFilesProvider,
									  Desktop.Platform.Services.IEventAggregator eventAggregator,
									  IPublicApiProjectBuilder publicApiProjectBuilder,
									  IPublicApiFilesBuilder publicApiFilesBuilder)
		{
			_projectManagementService = projectManagementService;
			_projectsViewService = projectsViewService;
			_visibleFilesProvider = visibleFilesProvider;
			_eventAggregator = eventAggregator;
			_publicAPIProjectBuilder = publicApiProjectBuilder;
			_publicApiFilesBuilder = publicApiFilesBuilder;

			// The handlers run from construction onward, so selection events reach the aggregator
			// only after this object exists.
			_projectsViewService.SelectedProjectsChanged += OnSelectedProjectsChanged;
			_visibleFilesProvider.SelectedFilesChanged += OnSelectedFilesChanged;
		}

		/// <summary>
		/// Publishes nothing when there is no current project, so a file selection change made
		/// without an open project is dropped. Each file is cast with as, so a selected item that
		/// is not an ILanguageFile reaches the builder as null.
		/// </summary>
		private void OnSelectedFilesChanged(object sender, EventArgs e)
		{
			var selectedFiles = _visibleFilesProvider.SelectedFiles;
			if (_projectManagementService.CurrentProject != null)
			{
				var documentFiles = new List<IProjectFile>();
				foreach (var projectFile in selectedFiles)
				{
					documentFiles.Add(_publicApiFilesBuilder.Build(projectFile as ILanguageFile));
				}

				_eventAggregator.Publish(new SelectedFilesChangedEvent(documentFiles));
			}
		}

		/// <summary>
		/// Unlike the file handler, this handler always publishes, even when the selection is
		/// empty.
		/// </summary>
		private void OnSelectedProjectsChanged(object sender, EventArgs e)
		{
			var selectedProjects = new List<IProject>();
			foreach (var project in _projectsViewService.SelectedProjects)
			{
				selectedProjects.Add(_publicAPIProjectBuilder.Build(project));
			}

			_eventAggregator.Publish(new SelectedProjectsChangedEvent(selectedProjects));
		}

		/// <summary>
		/// A null or empty id list does nothing, and ids that match no project are ignored. The
		/// Where query is deferred and is evaluated only when CloseProjects enumerates it.
		/// </summary>
		public void CloseProject(IEnumerable<Guid> projectIds)
		{
			if (projectIds != null && projectIds.Any())
			{
				var projects = _projectManagementService.Projects.Where(x => projectIds.Contains(x.Guid));
				_projectManagementService.CloseProjects(projects);
			}
		}

		/// <summary>
		/// CurrentProject is passed on as it is, even when it is null, so the result for no active
		/// project depends on the builder.
		/// </summary>
		public IProject GetActiveProject()
		{
			return _publicAPIProjectBuilder.Build(_projectManagementService.CurrentProject);
		}

		public IEnumerable<IProject> GetProjects()
		{
			var currentProjects = _projectManagementService.Projects;
			var projects = new List<IProject>();
			foreach (var project in currentProjects)
			{
				projects.Add(_publicAPIProjectBuilder.Build(project));
			}

			return projects;
		}

		/// <summary>
		/// Passes true to OpenProject, while SetActiveProject passes false; that flag is the only
		/// difference between the two methods. An unknown id, or a null Projects collection, leaves
		/// everything unchanged.
		/// </summary>
		public void OpenProject(Guid projectId)
		{
			var project = _projectManagementService.Projects?.FirstOrDefault(x => x.Guid == projectId);
			if (project != null)
			{
				_projectsViewService.OpenProject(project, true);
			}
		}

		public void SetActiveProject(Guid projectId)
		{
			var project = _projectManagementService.Projects?.FirstOrDefault(p => p.Guid == projectId);
			if (project != null)
			{
				_projectsViewService.OpenProject(project, false);
			}
		}

		/// <summary>
		/// Returns an empty list when no project is current, which matches the event handler's rule
		/// of publishing nothing in that case.
		/// </summary>
		public IEnumerable<IProjectFile> GetSelectedFiles()
		{
			var selectedProjectFiles = new List<IProjectFile>();
			var project = _projectManagementService.CurrentProject;
			if (project == null)
			{
				return selectedProjectFiles;
			}

			var selectedFiles = _visibleFilesProvider.SelectedFiles;
			foreach (var projectFile in selectedFiles)
			{
				selectedProjectFiles.Add(_publicApiFilesBuilder.Build(projectFile as ILanguageFile));
			}

			return selectedProjectFiles;
		}

		public IEnumerable<IProject> GetSelectedProjects()
		{
			var selectedProjects = new List<IProject>();
			foreach (var project in _projectsViewService.SelectedProjects)
			{
				selectedProjects.Add(_publicAPIProjectBuilder.Build(project));
			}

			return selectedProjects;
		}
	}
}
