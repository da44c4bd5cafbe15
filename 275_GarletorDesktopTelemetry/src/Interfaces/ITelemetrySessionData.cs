/*
 * Contract for writing session details into an Application Insights telemetry context.
 */
using Microsoft.ApplicationInsights.DataContracts;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.Desktop.Telemetry.Interfaces
{
    interface ITelemetrySessionData
    {
        void FillTelemetryContext(TelemetryContext telemetryContext);
    }
}
