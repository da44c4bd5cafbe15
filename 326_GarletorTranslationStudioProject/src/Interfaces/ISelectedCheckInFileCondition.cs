/*
 * Adds a per-file check-in test to the selected-file condition.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectedCheckInFileCondition : ISelectedFileCondition
	{
		bool CanCheckIn(IProjectFile file);
	}
}
