namespace Garletor.ProjectAutomation.Core
{
	/// <summary>
	/// Defines the possible states of synchronized local project files, relative to their corresponding remote project files.
	/// </summary>
	public enum LocalFileState
	{
		/// <summary>
		/// No state
		/// </summary>
		None,
		/// <summary>
		/// The local file is missing
		/// </summary>
		Missing, 
		/// <summary>
		/// The local file is up to date with the remote one
		/// </summary>
		UpToDate, 
		/// <summary>
		/// The local file is out of date with the remote one
		/// </summary>
		OutOfDate, 
		/// <summary>
		/// The local file has been modified and hasn't been checked back into the repository yet
		/// </summary>
		Modified, 
		/// <summary>
		/// New, unassociated local file, which conflicts with a file currently checked into the repository 
		/// </summary>
		Conflict,
		/// <summary>
		/// The file is new
		/// </summary>
		New
	}
}
