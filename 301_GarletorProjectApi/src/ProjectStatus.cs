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
		/// A project being upgraded from an older version; while it is, target languages added in its settings get their
		/// files prepared (325's project settings dialog helper).
		/// </summary>
		Upgrading
	}
}
