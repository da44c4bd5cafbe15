using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// Runs job requests in the background and keeps the jobs that have not finished yet.
	/// </summary>
	internal class JobService : AbstractService, IJobService
	{
		private readonly List<IJob> _jobs = new List<IJob>();

		public IReadOnlyCollection<IJob> Jobs
		{
			get
			{
				lock (_jobs)
				{
					return new ReadOnlyCollection<IJob>(_jobs.ToArray());
				}
			}
		}

		/// <summary>
		/// Starts the request on a worker thread at once.
		/// </summary>
		public IJob ScheduleJob(IJobRequest jobRequest)
		{
			Validation.NotNull(jobRequest, "jobRequest");

			var job = new Job(this, jobRequest);
			AddJob(job);
			job.Execute(true);
			return job;
		}

		public ICompoundJob ScheduleCompoundJob(string name, params IJobRequest[] jobRequests)
		{
			return ScheduleCompoundJob(name, jobRequests, false);
		}

		/// <summary>
		/// Runs the requests one after another as one job; a failed request stops the rest unless
		/// <paramref name="continueOnError"/> is set.
		/// </summary>
		public ICompoundJob ScheduleCompoundJob(string name, IJobRequest[] jobRequests, bool continueOnError)
		{
			Validation.NotNull(jobRequests, "jobRequests");

			var job = new CompoundJob(this, new CompoundJobRequest(name, jobRequests), continueOnError);
			AddJob(job);
			job.Execute(true);
			return job;
		}

		internal void RemoveJob(IJob job)
		{
			lock (_jobs)
			{
				_jobs.Remove(job);
			}
		}

		private void AddJob(IJob job)
		{
			lock (_jobs)
			{
				_jobs.Add(job);
			}
		}
	}
}
