namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Defines a job's work. AfterExecute receives the finished job.
	/// </summary>
	public interface IJobRequest : IAbstractJobRequest
	{
		void Execute(IJobExecutionContext context);

		void AfterExecute(IJob job);
	}
}
