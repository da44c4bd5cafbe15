/*
 * Cancels check-out for the selected files of a project.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ICancelCheckOutWorker
	{
		void Execute(IProject selectedProject, IProjectFile[] selectedFiles);
	}
}
