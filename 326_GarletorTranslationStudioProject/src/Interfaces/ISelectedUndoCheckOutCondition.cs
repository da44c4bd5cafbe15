/*
 * Implemented by SelectedUndoCheckOutCondition, whose whole selection must pass this per-file
 * test.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectedUndoCheckOutCondition : ISelectedFileCondition
	{
		bool CanUndoCheckOut(IProjectFile file);
	}
}
