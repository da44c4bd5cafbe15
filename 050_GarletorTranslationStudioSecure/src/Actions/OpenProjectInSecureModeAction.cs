/*
 * Mirrors the normal-mode command: this one runs the "OpenProjectInSecureMode" operation on the
 * single selected project. It is meant for use outside secure mode.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.Secure.Actions
{
	[Action(Id = "OpenProjectInSecureModeAction", Name = "OpenProjectInSecureModeAction_Name",
		Icon = "OpenProjectInSecureModeAction_Icon",
		Category = "Category_ProjectManagement")]
	public class OpenProjectInSecureModeAction : AbstractSelectedProjectAction
	{
		public OpenProjectInSecureModeAction(IStudioWindow studioWindow, IStudio studio,
			IProjectManagementService projectManagementService, IProjectsViewService projectsViewService)
			: base(studioWindow, projectManagementService, projectsViewService)
		{
			_studio = studio;
		}
		
		public override void Execute()
		{
			var project = Projects[0];
			project.ExecuteOperation("OpenProjectInSecureMode");
		}

		protected override bool AreProjectsSupported(ProjectApi.IProject[] projects)
		{
			Available = !_studio.IsSecureMode;
			// Unlike the normal-mode check, this one also requires SecureModeAvailable. A lone
			// project that allows the operation is still refused when the studio reports secure
			// mode unavailable.
			return projects.Length == 1 && projects[0].AllowsOperation("OpenProjectInSecureMode") && _studio.SecureModeAvailable;
		}

		private readonly IStudio _studio;
	}
}
