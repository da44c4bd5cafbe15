using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Usage tracker class for API that can only record history rows with a 'location' and a 'type' parameter.
	/// </summary>
	public static class ApiUsageTracker
	{
		private static ITelemetryService _telemetryService;

		/// <summary>
		/// Record usage in format: 'location' (project table, project settings etc.), 'type' (program/settings, subprogram/settings group, subprogram/settings page etc.).
		/// </summary>
		public static void TrackEvent(string location, string type)
		{
			// Resolved lazily on first use and cached for the process; concurrent first calls may
			// each resolve, and the last assignment is kept.
			if (_telemetryService == null)
			{
				_telemetryService = StudioPluginManager.Resolve<ITelemetryService>();
			}

			// Every event shares the name "Api Usage"; location and type are told apart only by
			// these two properties.
			var trackingEvent = new TrackingEvent("Api Usage");
			trackingEvent.Properties.Add("location", location);
			trackingEvent.Properties.Add("type", type);

			_telemetryService.TrackEvent(trackingEvent);
		}
	}
}
