using System;
using System.Diagnostics;

namespace Garletor.DesktopLicensing.Core.Logging
{
    /// <summary>
    /// The licensing pages' log: errors go to the trace listeners.
    /// </summary>
    public static class DefaultLog
    {
        public static void Error(string source, Exception exception)
        {
            Trace.TraceError("{0}: {1}", source, exception);
        }
    }
}
