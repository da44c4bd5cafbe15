/*
 * Adds a per-file check-out test to the selected-file condition.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectedCheckOutFileCondition : ISelectedFileCondition
	{
		bool CanCheckOut(IProjectFile file);
	}
}
