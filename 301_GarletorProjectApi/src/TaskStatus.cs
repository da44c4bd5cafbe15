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
		ReadyForRelease,
		/// <summary>
		/// A task a server runs, which it reports as running.
		/// </summary>
		InProgress,
		/// <summary>
		/// A task that ran to its end but reported errors on the way.
		/// </summary>
		CompletedWithErrors,
		/// <summary>
		/// A task that ended with nothing to do.
		/// </summary>
		VoidTask
	}
}
