using System;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines the interface for a filter that provides display information about exceptions.
    /// </summary>
    public interface IExceptionDisplayFilter
    {
        /// <summary>
        /// Called by studio.
        /// </summary>
        /// <param name="ex">The exception passed from MultiTerm.</param>
        /// <returns>Information about the exception.</returns>
        ExceptionDisplayInfo GetExceptionInfo(Exception ex);
    }
}
