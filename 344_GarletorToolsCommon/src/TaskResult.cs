namespace Garletor.Tools.Common
{
	/// <summary>
	/// The outcome of a task (a work flow step or the whole work flow): success, or the error that ended it.
	/// </summary>
	public class TaskResult
	{
		/// <summary>
		/// A successful result.
		/// </summary>
		public TaskResult()
		{
		}

		public TaskResult(Error error)
		{
			this.Error = error;
		}

		/// <summary>
		/// The error, or null on success.
		/// </summary>
		public Error Error { get; }

		public bool Succeeded
		{
			get { return this.Error == null; }
		}
	}
}
