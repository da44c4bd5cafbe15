using System;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// A scheduled job with its state, progress and outcome.
	/// </summary>
	public interface IJob
	{
		/// <summary>
		/// Raised when the job status changes; check IsFinished or use Finished for completion.
		/// </summary>
		event JobEventHandler StatusChanged;
		event JobEventHandler Finished;

		/// <summary>
		/// Gets the name of the job.
		/// </summary>
		/// <value>The name.</value>
		string Name { get; }

		/// <summary>
		/// Gets the icon.
		/// </summary>
		/// <value>The icon.</value>
		Icon Icon { get; }

		/// <summary>
		/// Gets the request.
		/// </summary>
		/// <value>The request.</value>
		IAbstractJobRequest Request { get; }

		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <value>The status.</value>
		JobStatus Status { get; }

		/// <summary>
		/// Gets a value indicating whether this instance has finished.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance has finished; otherwise, <c>false</c>.
		/// </value>
		bool IsFinished { get; }

		/// <summary>
		/// Gets the percent complete.
		/// </summary>
		/// <value>The percent complete.</value>
		int PercentComplete { get; }

		/// <summary>
		/// Gets the status message.
		/// </summary>
		/// <value>The status message.</value>
		string StatusMessage { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="IJob"/> is background.
		/// </summary>
		bool IsBackground { get; }

		/// <summary>
		/// Gets a value indicating whether this instance reports progress.
		/// </summary>
		bool ReportsProgress { get; }

		/// <summary>
		/// Gets the exception.
		/// </summary>
		Exception Exception { get; }

		/// <summary>
		/// Cancels the job.
		/// </summary>
		void Cancel();
	}
}
