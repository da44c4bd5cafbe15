using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	/// <summary>
	/// Keeps track of running jobs
	/// </summary>
	interface IBatchProcessingJobTracker

    {
		/// <summary>
		/// Adds a job to the queue for later processing
		/// </summary>
		/// <param name="job"></param>
		void AddJob(IJob job);

		/// <summary>
		/// Removes finished jobs from the jobs queue
		/// </summary>
		void RemoveFinishedJobs();
    }
}
