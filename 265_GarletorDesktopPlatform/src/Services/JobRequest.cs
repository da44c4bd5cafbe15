using System;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// A job request whose work and whose follow-up are given as delegates, for jobs that need no class of their own
	/// (synchronizing a project with its server, saving its settings to the server).
	/// </summary>
	public class JobRequest : AbstractJobRequest
	{
		private readonly ExecuteJobDelegate _executeJobDelegate;
		private readonly AfterExecuteJobDelegate _afterExecuteJobDelegate;

		/// <param name="name">The name of the job.</param>
		/// <param name="executeJobDelegate">Runs the job.</param>
		/// <param name="afterExecuteJobDelegate">Runs when the job has ended (pass one that does nothing when nothing follows).</param>
		/// <param name="reportsProgress">Whether the job reports its progress.</param>
		public JobRequest(String name, ExecuteJobDelegate executeJobDelegate, AfterExecuteJobDelegate afterExecuteJobDelegate, bool reportsProgress = false)
			: base(name, reportsProgress)
		{
			Validation.NotNull(executeJobDelegate, "executeJobDelegate");
			Validation.NotNull(afterExecuteJobDelegate, "afterExecuteJobDelegate");

			_executeJobDelegate = executeJobDelegate;
			_afterExecuteJobDelegate = afterExecuteJobDelegate;
		}

		public override void Execute(IJobExecutionContext context)
		{
			_executeJobDelegate(context);
		}

		public override void AfterExecute(IJob job)
		{
			_afterExecuteJobDelegate(job);
		}
	}
}
