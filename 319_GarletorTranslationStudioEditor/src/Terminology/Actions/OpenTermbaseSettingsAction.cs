using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	/// <summary>
	/// Opens the current project's settings dialog at its termbase category, where the project's termbases are chosen.
	/// </summary>
	internal class OpenTermbaseSettingsAction : AbstractProjectSettingsAction
	{
		public OpenTermbaseSettingsAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService)
			: base(studioWindow, projectManagementService)
		{
		}

		protected override string[] Path => new[] { "ProjectTermbaseSettingsCategory" };
	}
}
