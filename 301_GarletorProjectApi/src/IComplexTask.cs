namespace Garletor.ProjectApi
{
	/// <summary>
	/// A task made of other tasks, run one after the other; the wizards that show a task's progress list each of
	/// its sub-tasks in turn.
	/// </summary>
	public interface IComplexTask : IScheduledTask, ITaskBase
	{
		/// <summary>
		/// The tasks it is made of, in the order they run.
		/// </summary>
		IScheduledTask[] SubTasks { get; }
	}
}
