/*
 * Undo check-out acts on a single file of a project.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IUndoCheckOutWorker
	{
		void Execute(IProject project, IProjectFile file);
	}
}
