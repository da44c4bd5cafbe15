/*
 * Opens the project settings for the given project.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces
{
	public interface IOpenTermbaseSettingsHelper
	{
		void OpenProjectSettings(IProject project);
	}
}
