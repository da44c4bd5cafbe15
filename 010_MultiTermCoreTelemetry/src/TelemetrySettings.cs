/*
 * Snapshot of the host assembly's name and file version plus the user's telemetry choices, taken
 * when telemetry initialises. Only the enabled flag can change afterwards, and only through
 * EnableTelemetry. The feedback flag and client ID stay as first read.
 */
using System.Diagnostics;
using System.Reflection;

namespace MultiTerm.Core.Telemetry
{
    internal class TelemetrySettings
    {
        public readonly bool IsTelemetryFeedbackEnabled;
        public readonly string ApplicationName;
        public readonly string ApplicationVersion;
        public readonly string ClientUID;
        private readonly ITelemetryUserSettings UserSettings;

        private bool isTelemetryEnabled = true;
        public bool IsTelemetryEnabled
        {
            get
            {
                return isTelemetryEnabled;
            }
            private set
            {
                isTelemetryEnabled = value;
            }
        }

        public TelemetrySettings(Assembly assembly, ITelemetryUserSettings userSettings)
        {
            ApplicationName = assembly.GetName().Name;
            ApplicationVersion = FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
            UserSettings = userSettings;
            ClientUID = userSettings.GetClientUID();
            IsTelemetryEnabled = userSettings.IsTelemetryEnabled;
            IsTelemetryFeedbackEnabled = userSettings.IsTelemetryFeedbackEnabled();
        }

        internal void EnableTelemetry(bool enabled)
        {
            // Writes the new value both here and back to the host settings object, keeping the two
            // in step.
            this.IsTelemetryEnabled = this.UserSettings.IsTelemetryEnabled = enabled;
        }
    }
}
