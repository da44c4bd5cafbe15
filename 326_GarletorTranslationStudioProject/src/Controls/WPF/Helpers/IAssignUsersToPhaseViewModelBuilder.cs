/*
 * Builds the assign-users view model for a named phase and given project files.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers
{
	public interface IAssignUsersToPhaseViewModelBuilder
	{
		Interfaces.IAssignUsersToPhaseViewModel Build(string phase, IProjectFile[] projectFiles);
	}
}
