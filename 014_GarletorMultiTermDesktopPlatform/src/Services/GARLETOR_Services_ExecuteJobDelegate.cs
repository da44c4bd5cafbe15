namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Method used to execute a job.
	/// </summary>
	public delegate void ExecuteJobDelegate(IJobExecutionContext context);
}
