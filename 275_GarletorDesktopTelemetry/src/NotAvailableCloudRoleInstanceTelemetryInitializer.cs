/*
 * Application Insights initializer that overwrites the cloud role instance of each telemetry item
 * it receives with a fixed placeholder string.
 */
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.Extensibility;

namespace Garletor.Desktop.Telemetry
{
    public class NotAvailableCloudRoleInstanceTelemetryInitializer : ITelemetryInitializer
    {
        public void Initialize(ITelemetry telemetry)
        {
            telemetry.Context.Cloud.RoleInstance = "Not Available";
        }
    }
}
