using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Action = Garletor.Desktop.Platform.CommandBars.AbstractAction;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
	/// <summary>
	/// The action <see cref="OpenProjectActionMetaData"/> (OpenProjectAction.cs) names: opens a local project through the
	/// open project services, as the manager's open project command does, where the licence allows opening local
	/// projects.
	/// </summary>
	[LicensedFeature("AllowOpenLocalProject")]
	internal class OpenProjectAction : Action
	{
		private readonly IOpenProjectServices _openProjectServices;

		public OpenProjectAction(IOpenProjectServices openProjectServices)
		{
			_openProjectServices = openProjectServices;
		}

		public override void Execute()
		{
			// The services ask the user for the project file.
			_openProjectServices.OpenProject();
		}
	}
}
