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
		Archived
	}
}
