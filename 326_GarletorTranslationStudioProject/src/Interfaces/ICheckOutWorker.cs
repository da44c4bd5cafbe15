/*
 * Checks out the selected files of the given project.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ICheckOutWorker
	{
		void Execute(IProject selectedProject, IProjectFile[] selectedFiles);
	}
}
