using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	/// <summary>
	/// Assigns the users of a server project to its files in a workflow phase.
	/// </summary>
	public interface IProjectServerAssignmentService
	{
		/// <summary>
		/// Asks for the users and the due date and assigns them to the files in the phase.
		/// </summary>
		void AssignUsersToPhase(string phase, IProjectFile[] projectFiles, IProject project);

		/// <summary>
		/// Whether a file can be assigned at all, as a source file can't.
		/// </summary>
		bool FileCanBeAssigned(IProjectFile file);
	}
}
