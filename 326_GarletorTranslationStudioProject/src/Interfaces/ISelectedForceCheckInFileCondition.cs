/*
 * Adds a per-file force check-in test to the selected-file condition.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectedForceCheckInFileCondition : ISelectedFileCondition
	{
		bool CanForceCheckIn(IProjectFile file);
	}
}
