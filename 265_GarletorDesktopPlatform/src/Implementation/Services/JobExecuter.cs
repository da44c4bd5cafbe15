/*
 * Runs a JobData's request by handing it the paired execution context.
 */
namespace Garletor.Desktop.Platform.Implementation.Services
{
	internal class JobExecuter : IInternalCommand<JobData>
	{
		public void Execute(JobData jobData)
		{
			jobData.JobRequest.Execute(jobData.JobExecutionContext);
		}
	}
}
