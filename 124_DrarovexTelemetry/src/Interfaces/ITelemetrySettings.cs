/*
 * Exposes the telemetry switch, the client identifier and a machine-level feedback flag.
 */
namespace Drarovex.Telemetry.Interfaces
{
    public interface ITelemetrySettings
    {
        bool EnableTelemetrics { get; set; }
        string ClientUid { get; set; }
        bool EnableCustomerExperienceFeedback { get; }
    }
}
