/*
 * Pairs a job request with the execution context it runs in.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	internal class JobData
	{
		public IJobExecutionContext JobExecutionContext { get; set; }

		public IJobRequest JobRequest { get; set; }
	}
}
