/*
 * Fills an Application Insights context with per-session user, device and environment data.
 */
using Microsoft.ApplicationInsights.DataContracts;

namespace Drarovex.Telemetry.Interfaces
{
    internal interface ITelemetrySessionData
    {
        void FillTelemetryContext(TelemetryContext telemetryContext);
    }
}
