/*
 * Contracts for building a file action for a phase, a project and some of its files, and a
 * repository handing out the assign and change-phase builders.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	public interface IFileActionBuilder
	{
		IAction Build(string phase, IProject project, IProjectFile[] projectFiles);
	}

	public interface IFileActionsBuildersRepository
	{
		IFileActionBuilder GetAssignFileActionBuilder();

		IFileActionBuilder GetChangePhaseActionBuilder();
	}
}
