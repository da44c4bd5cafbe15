namespace Garletor.ProjectAutomation.Core
{
	/// <summary>
	/// Project status definition.
	/// </summary>
	public enum ProjectStatus
	{
		/// <summary>
		/// Invalid
		/// </summary>
		Invalid = 0,
		/// <summary>
		/// Pending
		/// </summary>
		Pending = 1,
		/// <summary>
		/// In progress
		/// </summary>
		InProgress = 2,
		/// <summary>
		/// Completed
		/// </summary>
		Completed = 4,
		/// <summary>
		/// Archived
		/// </summary>
		Archived = 8,
	}
}
