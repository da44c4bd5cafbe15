using System;
using System.Collections.Generic;
using Garletor.Common.Licensing.Provider.Core.Exceptions;

namespace Garletor.Common.Licensing.Provider.Core.Helpers
{
    /// <summary>
    /// Sends licensing exceptions to the application's telemetry, once one is set.
    /// </summary>
    public static class TelemetryReporter
    {
        private static ITelemetrySupport _telemetrySupport;

        public static void SetTelemetrySupport(ITelemetrySupport telemetrySupport)
        {
            _telemetrySupport = telemetrySupport;
            TelemetryEventFactory.TelemetrySupport = telemetrySupport;
        }

        /// <summary>
        /// Reports the exception under its tracking event name, with the error code and whether it
        /// was handled; without a started telemetry nothing is sent.
        /// </summary>
        public static void ReportException(Exception exception, string errorCode)
        {
            if (_telemetrySupport == null || !_telemetrySupport.IsStarted)
            {
                return;
            }

            var properties = new Dictionary<string, string>
            {
                { "ErrorCode", errorCode },
                { "Handled", exception.IsHandled().ToString() }
            };
            _telemetrySupport.TrackExceptionWithEvent(exception, exception.GetTrackingEventName(), properties);
        }
    }
}
