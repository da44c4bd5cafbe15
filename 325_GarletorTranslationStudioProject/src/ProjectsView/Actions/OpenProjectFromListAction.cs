using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
	/// <summary>
	/// The action <see cref="OpenProjectFromListActionMetaData"/> names: opens the one project selected in the projects
	/// view's list (it becomes the current project) and switches to the files view, as opening its row does.
	/// </summary>
	internal class OpenProjectFromListAction : AbstractSelectedProjectAction
	{
		private readonly IProjectsViewService _projectsViewService;

		public OpenProjectFromListAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
			IProjectsViewService projectsViewService)
			: base(studioWindow, projectManagementService, projectsViewService)
		{
			_projectsViewService = projectsViewService;
		}

		public override void Execute()
		{
			if (Projects.Length == 1)
			{
				_projectsViewService.OpenProject(Projects[0], true);
			}
		}

		protected override bool AreProjectsSupported(IProject[] projects)
		{
			return projects.Length == 1 && !projects[0].IsProjectDisabled;
		}
	}
}
