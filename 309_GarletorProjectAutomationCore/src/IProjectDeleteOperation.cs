namespace Garletor.ProjectAutomation.Core
{
	/// <summary>
	/// Defines a project delete operation.
	/// </summary>
	public interface IProjectDeleteOperation
	{
		#region Methods
		/// <summary>
		/// Deletes the specified file and its dependencies.
		/// </summary>
		/// <param name="fileNameInProject">File name in project</param>
		void DeleteFilesAndDependencies(string fileNameInProject);
		/// <summary>
		/// Deletes the current project.
		/// </summary>
		/// <remarks>
		/// The project folder, if any, will be removed as well. 
		/// </remarks>
		void Delete();
		/// <summary>
		/// Deletes the current project from the server.
		/// </summary>
		/// <remarks>
		/// Only projects that reside on the server can be deleted by this method. Furthermore, it assumes that the 
		/// remote source project data hasn't been changed.
		/// </remarks>
		void DeleteFromServer();
		#endregion
	}
}
