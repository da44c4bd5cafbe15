using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
	/// <summary>
	/// The action <see cref="SetActiveProjectActionMetaData"/> names: makes the one project selected in the projects
	/// view the current project, staying in the projects view.
	/// </summary>
	internal class SetActiveProjectAction : AbstractSelectedProjectAction
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IProjectsViewService _projectsViewService;

		public SetActiveProjectAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
			IProjectsViewService projectsViewService)
			: base(studioWindow, projectManagementService, projectsViewService)
		{
			_projectManagementService = projectManagementService;
			_projectsViewService = projectsViewService;
		}

		public override void Execute()
		{
			if (Projects.Length == 1)
			{
				_projectsViewService.OpenProject(Projects[0], false);
				UpdateAction();
			}
		}

		/// <summary>
		/// One project, not the current one already.
		/// </summary>
		protected override bool AreProjectsSupported(IProject[] projects)
		{
			return projects.Length == 1 && !projects[0].IsProjectDisabled
				&& !ReferenceEquals(projects[0], _projectManagementService.CurrentProject);
		}
	}
}
