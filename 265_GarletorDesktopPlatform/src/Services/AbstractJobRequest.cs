using System;
using System.Drawing;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Provides a base implementation of the IJobRequest interface.
	/// </summary>
	public abstract class AbstractJobRequest : IJobRequest, IAbstractJobRequest
	{
		/// <summary>
		/// Initializes a new instance of the AbstractJobRequest class.
		/// </summary>
		/// <param name="name">The job name.</param>
		protected AbstractJobRequest(string name)
		{
			// Rejects null or empty names before any other constructor body runs, since the
			// overloads below chain through this one.
			Validation.NotNullOrEmpty(name, nameof(name));

			Name = name;
		}

		/// <summary>
		/// Initializes a new instance of the AbstractJobRequest class.
		/// </summary>
		/// <param name="name">The job name.</param>
		/// <param name="reportsProgress">Whether the job reports progress information.</param>
		protected AbstractJobRequest(string name, bool reportsProgress)
			: this(name)
		{
			ReportsProgress = reportsProgress;
		}

		/// <summary>
		/// Initializes a new instance of the AbstractJobRequest class.
		/// </summary>
		/// <param name="name">The job name.</param>
		/// <param name="reportsProgress">Whether the job reports progress information.</param>
		/// <param name="reportsStatusText">Whether the job reports on status text results.</param>
		protected AbstractJobRequest(string name, bool reportsProgress, bool reportsStatusText)
			: this(name)
		{
			ReportsProgress = reportsProgress;
			ReportsStatusText = reportsStatusText;
		}

		/// <summary>
		/// Executes the request synchronously.
		/// </summary>
		/// <param name="context">The job execution context.</param>
		public abstract void Execute(IJobExecutionContext context);

		/// <summary>
		/// Gets the job name. We allow the getter and setter to support serialization if needed.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets the job icon. We allow the getter and setter to support serialization if needed.
		/// </summary>
		public Icon Icon { get; set; }

		/// <summary>
		/// Gets whether the job reports progress information. We allow the getter and setter to support serialization if needed.
		/// </summary>
		public bool ReportsProgress { get; set; }

		/// <summary>
		/// Gets whether the job reports status text artifacts. We allow the getter and setter to support serialization if needed.
		/// </summary>
		public bool ReportsStatusText { get; set; } = true;

		/// <summary>
		/// Defaults to false; no constructor sets it, so callers assign it after construction.
		/// </summary>
		public bool IsBackground { get; set; }

		public event EventHandler<JobResultEventArgs> JobFinishedEvent;
		
		/// <summary>
		/// Hook for derived jobs, empty by default so overriding is optional.
		/// </summary>
		public virtual void AfterExecute(IJob job) { }
		
		/// <summary>
		/// Derived classes call this to notify subscribers; with no subscribers the
		/// null-conditional makes it a no-op, and handlers run on the calling thread.
		/// </summary>
		protected virtual void RaiseJobFinishedEvent(JobResultEventArgs e)
		{
			JobFinishedEvent?.Invoke(this, e);
		}
	}
}
