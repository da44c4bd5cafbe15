/*
 * Adds a per-file cancel check-out test to the selected-file condition.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectedCancelCheckOutCondition : ISelectedFileCondition
	{
		bool CanCancelCheckOut(IProjectFile file);
	}
}
