/*
 * Contract for a worker that reverts given files of a project.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Workers
{
	public interface IRevertToXliffWorker
	{
		void Revert(IProject project, IProjectFile[] projectfiles);
	}
}
