using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// Schedules a compound job of one request, as the server memory creation wizard's last page starts its job.
	/// </summary>
	internal static class JobServiceExtensions
	{
		public static ICompoundJob ScheduleCompoundJob(this IJobService jobService, string name, IJobRequest jobRequest)
		{
			return jobService.ScheduleCompoundJob(name, new[] { jobRequest });
		}
	}
}
