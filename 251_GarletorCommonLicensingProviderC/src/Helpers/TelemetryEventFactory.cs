/*
 * Creates event builders that share one static telemetry support. A builder made before the setter
 * runs keeps null, and its Flush does nothing.
 */
namespace Garletor.Common.Licensing.Provider.Core.Helpers
{
    public static class TelemetryEventFactory
    {
        private static ITelemetrySupport _telemetrySupport;

        public static ITelemetrySupport TelemetrySupport { set => _telemetrySupport = value; }

        public static TelemetryEventBuilder CreateTelemetryEventBuilder(string name)
        {
            return new TelemetryEventBuilder(_telemetrySupport, name);
        }
    }
}
