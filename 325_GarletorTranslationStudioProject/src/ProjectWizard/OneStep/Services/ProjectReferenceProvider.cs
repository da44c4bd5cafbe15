using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
	/// <summary>
	/// The templates and earlier projects a new project can be based on, as the one-step wizard's picker lists them:
	/// the projects provider's templates first, then its projects.
	/// </summary>
	public class ProjectReferenceProvider
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly ProjectTemplatesItemGroup _templatesGroup = new ProjectTemplatesItemGroup { Order = 0 };
		private readonly PreviousProjectsItemGroup _projectsGroup = new PreviousProjectsItemGroup { Order = 1 };

		public ProjectReferenceProvider(IProjectManagementService projectManagementService)
		{
			_projectManagementService = projectManagementService;
		}

		public List<ProjectReference> GetProjectReferences()
		{
			var provider = _projectManagementService.ProjectsProvider;
			return provider.ProjectTemplates.Select(template => ProjectReference.FromTemplate(template, _templatesGroup))
				.Concat(provider.ActiveProjects.Concat(provider.CompletedProjects)
					.Where(project => !project.IsImported)
					.Select(project => ProjectReference.FromProject(project, _projectsGroup)))
				.ToList();
		}

		/// <summary>
		/// The studio's default template, the first template when there is no default.
		/// </summary>
		public ProjectReference GetDefault(IList<ProjectReference> references)
		{
			var defaultTemplate = _projectManagementService.DefaultProjectTemplate;
			return references.FirstOrDefault(reference => defaultTemplate != null && reference.Template?.Guid == defaultTemplate.Guid)
				?? references.FirstOrDefault();
		}

		/// <summary>
		/// The listed template or project kept in the given file; null when none is.
		/// </summary>
		public ProjectReference Find(IEnumerable<ProjectReference> references, string filePath)
		{
			return string.IsNullOrEmpty(filePath)
				? null
				: references.FirstOrDefault(reference => string.Equals(reference.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// A template or project the user browsed to, taken into the projects provider.
		/// </summary>
		public ProjectReference CreateProjectReference(IProjectConfiguration configuration)
		{
			return configuration is IProjectTemplate template
				? ProjectReference.FromTemplate(template, _templatesGroup)
				: ProjectReference.FromProject((IProject)configuration, _projectsGroup);
		}
	}
}
