using System;
using System.Collections.Generic;

namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// The application's telemetry, as the licensing code reports to it.
    /// </summary>
    public interface ITelemetrySupport
    {
        bool IsStarted { get; }

        void TrackException(Exception e);

        void TrackExceptionWithEvent(Exception e, string eventName, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null);

        void TrackUnhandledException(UnhandledExceptionEventArgs e);
    }
}
