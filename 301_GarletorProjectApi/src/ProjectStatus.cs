namespace Garletor.ProjectApi
{
	public enum ProjectStatus
	{
		/// <summary>
		/// Invalid is the zero value, so an uninitialised project status reads as Invalid.
		/// </summary>
		Invalid,
		Pending,
		InProgress,
		Completed,
		Archived,
		/// <summary>
		/// A cloud project that is now a local project only.
		/// </summary>
		LocalProject,
		/// <summary>
		/// A project that could not be opened at start.
		/// </summary>
		StartupError,
		/// <summary>
		/// The project is being upgraded from an older version; target languages added to it then get a batch task
		/// run on their files.
		/// </summary>
		Upgrading
	}
}
