using Microsoft.ApplicationInsights.DataContracts;

namespace OpenAI.Provider.Telemetry.Interfaces
{
	/// <summary>
	/// Supplies the session-wide data that is attached to every telemetry item sent in a session.
	/// </summary>
	internal interface ITelemetrySessionData
	{
		/// <summary>
		/// Fills up the context with data being shared across the telemetry session.
		/// </summary>
		/// <param name="telemetryContext">The pre-initialized telemetry context.</param>
		void FillTelemetryContext(TelemetryContext telemetryContext);
	}
}
