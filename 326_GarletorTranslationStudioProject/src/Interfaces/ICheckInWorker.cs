/*
 * Checks in the selected files of the given project.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ICheckInWorker
	{
		void CheckIn(IProject selectedProject, IProjectFile[] selectedFiles);
	}
}
