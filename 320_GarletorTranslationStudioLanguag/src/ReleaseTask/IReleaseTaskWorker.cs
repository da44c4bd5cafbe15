/*
 * Runs the release step for one manual task and its project files.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.ReleaseTask
{
	public interface IReleaseTaskWorker
	{
		void Execute(IProject project, IManualTask task, IProjectFile[] files);
	}
}
