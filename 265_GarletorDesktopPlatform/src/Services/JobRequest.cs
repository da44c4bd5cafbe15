namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// A job request whose work and follow-up are given as delegates, for callers that need no request class of their own.
	/// </summary>
	public class JobRequest : AbstractJobRequest
	{
		private readonly ExecuteJobDelegate _executeJobDelegate;
		private readonly AfterExecuteJobDelegate _afterExecuteJobDelegate;

		/// <summary>
		/// Initializes a new instance of the JobRequest class.
		/// </summary>
		/// <param name="name">The job name.</param>
		/// <param name="executeJobDelegate">Invoked when the job runs.</param>
		/// <param name="afterExecuteJobDelegate">Invoked when the job has ended.</param>
		/// <param name="reportsProgress">Whether the job reports progress information.</param>
		public JobRequest(string name, ExecuteJobDelegate executeJobDelegate, AfterExecuteJobDelegate afterExecuteJobDelegate, bool reportsProgress)
			: base(name, reportsProgress)
		{
			Validation.NotNull(executeJobDelegate, nameof(executeJobDelegate));
			Validation.NotNull(afterExecuteJobDelegate, nameof(afterExecuteJobDelegate));

			_executeJobDelegate = executeJobDelegate;
			_afterExecuteJobDelegate = afterExecuteJobDelegate;
		}

		/// <summary>
		/// Runs the job's delegate; what it throws ends the job as failed.
		/// </summary>
		public override void Execute(IJobExecutionContext context)
		{
			_executeJobDelegate(context);
		}

		/// <summary>
		/// Runs the follow-up delegate once the job has ended.
		/// </summary>
		public override void AfterExecute(IJob job)
		{
			_afterExecuteJobDelegate(job);
		}
	}
}
