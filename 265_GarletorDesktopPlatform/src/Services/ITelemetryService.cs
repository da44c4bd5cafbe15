using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Records usage events, exceptions and views for the product's telemetry.
    /// </summary>
    public interface ITelemetryService : IService
    {
        void AddLicenseName(string licenseName);

        void FlushData();

        void TrackEvent(ITrackingEvent trackingEvent);

        void TrackException(Exception ex);

        void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics);

        /// <summary>
        /// Records an exception that was shown to the user.
        /// </summary>
        void TrackDisplayedException(Exception exception);

        void TrackUnhandledException(UnhandledExceptionEventArgs e);

        void TrackView(string viewName);
    }
}
