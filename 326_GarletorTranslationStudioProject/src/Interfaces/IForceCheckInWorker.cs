/*
 * Force check-in acts on one file, unlike check-in's array.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IForceCheckInWorker
	{
		void Execute(IProject selectedProject, IProjectFile selectedFile);
	}
}
