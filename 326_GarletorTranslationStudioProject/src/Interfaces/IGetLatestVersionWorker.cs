/*
 * Fetches the latest version of the given files of a project.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IGetLatestVersionWorker
	{
		void Execute(IProject project, IProjectFile[] files);
	}
}
