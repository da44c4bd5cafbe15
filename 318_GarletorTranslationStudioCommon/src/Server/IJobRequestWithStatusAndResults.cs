using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Server
{
	/// <summary>
	/// A job request that exposes the status and the results.
	/// Useful for batch tasks. 
	/// </summary>
	public interface IJobRequestWithStatusAndResults : IJobRequest
	{
		/// <summary>
		/// Gets a string representing the status of the job.
		/// </summary>
		string Status { get; }

		/// <summary>
		/// Gets a string representing the status of the job.
		/// Usually used when the status should be more detailed than the status string.
		/// </summary>
		string StatusDescription { get; }

		/// <summary>
		/// Gets the results of executing this task.
		/// May return null if called before the task execution is finished.
		/// </summary>
		IExecutionResult ExecutionResult { get; }
	}
}
