using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// The job service is responsible for executing jobs in a multi-threaded environment.
	/// </summary>
	public interface IJobService : IService
	{
		IJob ScheduleJob(IJobRequest jobRequest);
		ICompoundJob ScheduleCompoundJob(string name, params IJobRequest[] jobRequests);
		/// <summary>
		/// continueOnError decides whether the remaining child jobs run after one fails.
		/// </summary>
		ICompoundJob ScheduleCompoundJob(string name, IJobRequest[] jobRequests, bool continueOnError);

		IReadOnlyCollection<IJob> Jobs { get; }
	}
}
