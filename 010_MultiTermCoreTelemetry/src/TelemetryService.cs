/*
 * Thin wrapper that forwards flushes, events and unhandled exceptions to the one Application
 * Insights client supplied by Telemetry.
 */
using System;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;

namespace MultiTerm.Core.Telemetry
{
    internal class TelemetryService
    {
        private readonly TelemetryClient Client;

        public TelemetryService(TelemetryClient client)
        {
            this.Client = client;
        }

        public void FlushData()
        {
            Client.Flush();
        }

        internal void TrackUnhandledException(UnhandledExceptionEventArgs e)
        {
            ExceptionTelemetry telemetry;
            // ExceptionObject can be any object, and only a real Exception gets the full exception
            // record. Otherwise the object's text, or an empty string when it is null, is kept as
            // a property. The two metric names tell the cases apart.
            var exception = e.ExceptionObject as Exception;
            if(exception != null)
            {
                telemetry = new ExceptionTelemetry(exception);
                telemetry.Metrics.Add("Unhandled exception", 1);
            }
            else
            {
                telemetry = new ExceptionTelemetry();
                telemetry.Properties.Add("Unknown exception", (e.ExceptionObject != null) ? e.ExceptionObject.ToString() : string.Empty);
                telemetry.Metrics.Add("Unknown unhandled exception", 1);
            }

            Client.TrackException(telemetry);
        }

        internal void TrackEvent(TelemetryEvent e)
        {
            Client.TrackEvent(e.GetEvent());
        }
    }
}
