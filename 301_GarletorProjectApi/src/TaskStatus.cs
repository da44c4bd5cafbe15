namespace Garletor.ProjectApi
{
	public enum TaskStatus
	{
		/// <summary>
		/// Invalid is the zero value, so an unset task status reads as Invalid.
		/// </summary>
		Invalid,
		Created,
		Assigned,
		Started,
		Rejected,
		Failed,
		Cancelling,
		Cancelled,
		PartiallyCompleted,
		Completed,
		Skipped,
		/// <summary>
		/// A cloud task the user took on.
		/// </summary>
		Accepted,
		/// <summary>
		/// A cloud task whose work is done, which the user can give back.
		/// </summary>
		ReadyForRelease
	}
}
