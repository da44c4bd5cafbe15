/*
 * Provides a project-management command that runs the "OpenProjectInNormalMode" operation on the
 * selected project. AreProjectsSupported does the gating. It sets Available from the studio's
 * secure-mode flag, and it accepts only a single project that allows the operation.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.Secure.Actions
{
	[Action(Id = "OpenProjectInNormalModeAction", Name = "OpenProjectInNormalModeAction_Name",
		Icon = "OpenProjectInNormalModeAction_Icon",
		Category = "Category_ProjectManagement")]
	public class OpenProjectInNormalModeAction : AbstractSelectedProjectAction
	{
		public OpenProjectInNormalModeAction(IStudioWindow studioWindow, IStudio studio,
			IProjectManagementService projectManagementService, IProjectsViewService projectsViewService) : base(studioWindow,
				projectManagementService, projectsViewService)
		{
			_studio=studio;
		}

		public override void Execute()
		{
			// Execute acts only on the first entry, matching the support check, which accepts
			// exactly one project.
			var project = Projects[0];
			project.ExecuteOperation("OpenProjectInNormalMode");
		}

		protected override bool AreProjectsSupported(ProjectApi.IProject[] projects)
		{
			// Available is refreshed on every support check, so it follows the current mode: true
			// only while the studio runs in secure mode.
			Available=_studio.IsSecureMode;
			return projects.Length == 1 && projects[0].AllowsOperation("OpenProjectInNormalMode");
		}

		private readonly IStudio _studio;
	}
}
