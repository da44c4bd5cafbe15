using System;

namespace Garletor.Platform.Interfaces.ExceptionHandling
{
    /// <summary>
    /// Classifies an exception and decides what to show the user for it.
    /// </summary>
    public interface IExceptionDisplayFilter
    {
        /// <summary>
        /// What to show for the exception, or null when this filter does not handle it.
        /// </summary>
        ExceptionDisplayInfo GetExceptionInfo(Exception ex);
    }
}
