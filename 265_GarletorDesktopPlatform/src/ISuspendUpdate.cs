using System;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Represents an object whose updates can be suspended and resumed.
	/// </summary>
	public interface ISuspendUpdate
	{
		/// <summary>
		/// Occurs when updates are being resumed.
		/// </summary>
		event EventHandler ResumingUpdates;

		/// <summary>
		/// Suspends updates.
		/// </summary>
		void SuspendUpdates();

		/// <summary>
		/// Gets whether updates are currently suspended.
		/// </summary>
		bool UpdatesSuspended { get; }

		/// <summary>
		/// Resumes updates.
		/// </summary>
		void ResumeUpdates();
	}
}
