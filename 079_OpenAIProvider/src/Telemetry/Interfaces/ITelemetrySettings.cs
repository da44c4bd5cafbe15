/*
 * Declares telemetry settings: two read-write values and one read-only flag.
 */
namespace OpenAI.Provider.Telemetry.Interfaces
{
    public interface ITelemetrySettings
	{
		bool EnableTelemetrics { get; set; }
		string ClientUid { get; set; }

		bool EnableCustomerExperienceFeedback { get; }
    }
}
