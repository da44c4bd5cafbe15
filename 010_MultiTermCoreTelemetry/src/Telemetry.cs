/*
 * Static entry point that holds one settings object and, once telemetry is on, one service
 * wrapping an Application Insights client. InitTelemetry must run first: it builds the settings,
 * and every other member reads them. The service is created lazily, either at init when the user
 * already has telemetry on or on the first EnableTelemetry(true). Each tracking call checks
 * IsEnabled before touching the service. TelemetryEvent collects named string properties and
 * numeric metrics for one event before it is handed on.
 */
using System;
using System.Reflection;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;

namespace MultiTerm.Core.Telemetry
{
    public static class Telemetry
    {
        private static TelemetryService Service;
        private static TelemetrySettings Settings;
        
        public static bool IsCustomerExperienceFeedbackEnabled
        {
            get
            {
                return Settings.IsTelemetryFeedbackEnabled;
            }
        }

        public static bool IsEnabled
        {
            get
            {
                // Null settings mean InitTelemetry has not run yet, which reads as disabled. The
                // service is always started before the flag becomes true, so a true result here
                // implies Service is non-null.
                return Settings != null && Settings.IsTelemetryEnabled;
            }
        }

        public static void InitTelemetry(Assembly assembly, ITelemetryUserSettings userSettings)
        {
            // The settings need to be created first as they contain the information 
            // needed when the telemetry client is started.
            Settings = new TelemetrySettings(assembly, userSettings);
            if (IsEnabled)
            {
                StartTelemetry();
            }
        }

        private static void StartTelemetry()
        {
            var config = TelemetryConfiguration.CreateDefault();
            var client = new TelemetryClient(config);

            var sessionData = new TelemetrySessionData();
            sessionData.FillTelemetryContext(client, Settings);

            Service = new TelemetryService(client);
        }

        public static void Flush()
        {
            if (IsEnabled)
            {
                Service.FlushData();
            }
        }

        public static void TrackUnhandledException(UnhandledExceptionEventArgs e)
        {
            if (IsEnabled)
            {
                Service.TrackUnhandledException(e);
            }
        }

        public static void TrackEvent(TelemetryEvent e)
        {
            if (IsEnabled)
            {
                Service.TrackEvent(e);
            }
        }

        /// <summary>
        /// The service is kept after disabling, so re-enabling reuses it rather than building a
        /// second client. StartTelemetry reads Settings, so it runs before the flag flips.
        /// </summary>
        public static void EnableTelemetry(bool enabled)
        {
            if(enabled && Service == null)
            {
                StartTelemetry();
            }

            Settings.EnableTelemetry(enabled);
        }
    }

    public class TelemetryEvent
    {
        private readonly Microsoft.ApplicationInsights.DataContracts.EventTelemetry Event;

        public TelemetryEvent(string name)
        {
            Event = new Microsoft.ApplicationInsights.DataContracts.EventTelemetry(name);
        }

        public void AddProperty(string name, string value)
        {
            // Indexer assignment lets a repeated name replace the earlier value instead of adding
            // a second entry.
            Event.Properties[name] = value;
        }

        public void AddMetric(string name, double value)
        {
            Event.Metrics[name] = value;
        }

        public Microsoft.ApplicationInsights.DataContracts.EventTelemetry GetEvent()
        {
            return Event;
        }
    }
}
