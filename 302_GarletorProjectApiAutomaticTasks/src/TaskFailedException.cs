namespace Garletor.ProjectApi.AutomaticTasks
{
	/// <summary>
	/// This exception will be thrown by the automatic task to indicate that the task has failed.
	/// </summary>
	public class TaskFailedException : AutomaticTaskException
	{
		/// <summary>
		/// Creates a new TaskFailedException instance.
		/// </summary>
		/// <param name="message">The exception message.</param>
		public TaskFailedException(string message) : base (message)
		{
		}
	}
}
