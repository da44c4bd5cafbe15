/*
 * Adds a per-file get-latest test to the selected-file condition.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectedGetLatestFileCondition : ISelectedFileCondition
	{
		bool CanGetLatestVersion(IProjectFile file);
	}
}
