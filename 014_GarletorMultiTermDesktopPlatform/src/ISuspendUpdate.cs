using System;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Provides a mechanism to suspend view updates in a view to optimize processing
    /// of view data - for example, link view, concordance search within project
    /// with optimized synchronous search when show dialog.
    /// </summary>
    public interface ISuspendUpdate
    {
        /// <summary>
        /// Occurs when updating in a view is resumed.
        /// </summary>
        event System.EventHandler ResumingUpdates;

        /// <summary>
        /// Suspends or pauses updating in a view while processing data.
        /// </summary>
        void SuspendUpdates();

        /// <summary>
        /// Gets a value that indicates whether updating in a view has been suspended.
        /// </summary>
        bool UpdatesSuspended { get; }

        /// <summary>
        /// Resumes updating in a view after processing data.
        /// </summary>
        void ResumeUpdates();
    }
}
