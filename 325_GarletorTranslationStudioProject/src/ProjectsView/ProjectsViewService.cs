using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ProjectOperations;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The projects view's selection and filter, and opening or adding project files, which go into the
	/// project management service's list when the licence allows the project; the projects list view part
	/// shows them.
	/// </summary>
	public class ProjectsViewService : AbstractService, IProjectsViewService
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly ITranslationProviderService _translationProviderService;
		private readonly IMessageService _messageService;
		private readonly ISetCurrentProjectOperationComposer _setCurrentProjectOperationComposer;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
		private IProject[] _selectedProjects = new IProject[0];

		public ProjectsViewService(IProjectManagementService projectManagementService, ITranslationProviderService translationProviderService,
			IMessageService messageService, ISetCurrentProjectOperationComposer setCurrentProjectOperationComposer, IApiClientBuilder apiClientBuilder,
			ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder)
		{
			_projectManagementService = projectManagementService;
			_translationProviderService = translationProviderService;
			_messageService = messageService;
			_setCurrentProjectOperationComposer = setCurrentProjectOperationComposer;
			_apiClientBuilder = apiClientBuilder;
			_languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
			_projectManagementService.ProjectsChanged += ProjectManagementService_ProjectsChanged;
		}

		public event EventHandler SelectedProjectsChanged;

		/// <summary>
		/// Setting the selection raises <see cref="SelectedProjectsChanged"/>; none is an empty selection.
		/// </summary>
		public IProject[] SelectedProjects
		{
			get { return _selectedProjects; }
			set
			{
				_selectedProjects = value ?? new IProject[0];
				SelectedProjectsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public IProjectFilter ProjectFilter { get; set; }

		/// <summary>
		/// Runs the operations the program runs on a project selected in the projects list (the licence check, a cloud
		/// project's sign-in and download, then making it the current project), which tell the user why a project is not
		/// made current; the files view is shown once the project is current.
		/// </summary>
		public void OpenProject(IProject project, bool switchToFilesView)
		{
			SelectedProjects = new[] { project };
			_setCurrentProjectOperationComposer.Build(EventArgs.Empty,
					_apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId),
					_languageCloudProjectIntegratorBuilder.Build(_projectManagementService))
				.Execute(project, "ProjectOperation_SetCurrentProject", null);
			if (switchToFilesView && ReferenceEquals(_projectManagementService.CurrentProject, project))
			{
				_projectManagementService.SwitchToFileView();
			}
		}

		/// <summary>
		/// Opens the listed project of the file, else the project the file adds to the list.
		/// </summary>
		public void OpenOrAddProject(string projectFilePath)
		{
			var fullPath = Path.GetFullPath(projectFilePath);
			var project = _projectManagementService.Projects.FirstOrDefault(listed =>
					string.Equals(Path.GetFullPath(listed.ProjectFilePath), fullPath, StringComparison.OrdinalIgnoreCase))
				?? AddProjects(new[] { projectFilePath }).FirstOrDefault();
			if (project != null)
			{
				OpenProject(project, true);
			}
		}

		/// <summary>
		/// Adds each project the licence allows to the list (a project listed already is given back as it
		/// is) and selects them; the user is told why a project the licence does not allow is not added.
		/// </summary>
		public IEnumerable<IProject> AddProjects(string[] projectFilePaths)
		{
			var projects = new List<IProject>();
			foreach (var projectFilePath in projectFilePaths)
			{
				var project = ProjectLicenseUtils.ImportProjectWithLicenseCheck(_projectManagementService, _translationProviderService,
					projectFilePath, out var validationMessage);
				if (project != null)
				{
					projects.Add(project);
				}
				else if (validationMessage != null)
				{
					_messageService.ShowError(validationMessage);
				}
			}
			if (projects.Count > 0)
			{
				_projectManagementService.RefreshProjects();
				SelectedProjects = projects.ToArray();
			}
			return projects;
		}

		/// <summary>
		/// Projects that left the list leave the selection.
		/// </summary>
		private void ProjectManagementService_ProjectsChanged(object sender, EventArgs e)
		{
			var listed = _projectManagementService.Projects;
			if (_selectedProjects.Any(project => !listed.Contains(project)))
			{
				SelectedProjects = _selectedProjects.Where(listed.Contains).ToArray();
			}
		}
	}
}
