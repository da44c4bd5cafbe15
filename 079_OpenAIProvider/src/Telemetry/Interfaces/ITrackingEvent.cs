using System.Collections.Generic;

namespace OpenAI.Provider.Telemetry.Interfaces
{
	/// <summary>
	/// Named custom event carrying string properties and numeric metrics, passed to TrackEvent.
	/// </summary>
	public interface ITrackingEvent
	{
		/// <summary>
		/// An additional properties.
		/// </summary>
		Dictionary<string, string> Properties { get; }

		/// <summary>
		/// An additional metrics.
		/// </summary>
		Dictionary<string, double> Metrics { get; }

		/// <summary>
		/// Event name.
		/// </summary>
		string EventName { get; set; }
	}
}
