/*
 * Host-supplied telemetry preferences and client identifier, read at startup and updated when
 * telemetry is toggled.
 */
namespace MultiTerm.Core.Telemetry
{
    public interface ITelemetryUserSettings
    {
        bool IsTelemetryEnabled { get; set; }

        bool IsTelemetryFeedbackEnabled();

        string GetClientUID();
    }
}
