using System;

namespace Garletor.Platform.Interfaces.ExceptionHandling
{
    /// <summary>
    /// Asks the registered exception display filters what to show for an exception.
    /// </summary>
    public interface IExceptionDisplayFilterManager
    {
        /// <summary>
        /// The first filter's answer for the exception, or null when no filter handles it.
        /// </summary>
        ExceptionDisplayInfo GetExceptionDisplayInfo(Exception ex);
    }
}
