/*
 * Startup event named "MultiTerm Started", tagged as launched from the UI.
 */
namespace MultiTerm.Core.Telemetry
{
    public class TelemetryEventAppStart : TelemetryEvent
    {
        public TelemetryEventAppStart() : base("MultiTerm Started")
        {
            AddProperty("Startup Caller", "UI");
        }
    }
}
