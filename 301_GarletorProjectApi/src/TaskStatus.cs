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
		Skipped
	}
}
