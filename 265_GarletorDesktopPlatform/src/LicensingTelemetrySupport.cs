/*
 * Adapts the telemetry service to the licensing provider's ITelemetrySupport interface. Every call
 * is forwarded unchanged, except the overload taking an event name, which adds that name to the
 * properties first.
 */
using System;
using System.Collections.Generic;

using Garletor.Common.Licensing.Provider.Core;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
	internal class LicensingTelemetrySupport : ITelemetrySupport
	{
		public LicensingTelemetrySupport(ITelemetryService telemetryService)
		{
			_telemetryService = telemetryService;
		}

		public bool IsStarted => _telemetryService.IsStarted;

		public void TrackException(Exception e)
		{
			_telemetryService.TrackException(e);
		}

		public void TrackExceptionWithEvent(Exception e, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null)
		{
			_telemetryService.TrackException(e, properties, metrics);
		}

		/// <summary>
		/// The event name is sent with the exception as the "Name" property.
		/// </summary>
		public void TrackExceptionWithEvent(Exception e, string eventName, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null)
		{
			// Copying the caller's dictionary means adding "Name" never changes it, and null
			// properties start from an empty dictionary.
			var withEvent = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
			// The indexer overwrites any existing "Name" entry instead of throwing as Add would.
			withEvent["Name"] = eventName;
			_telemetryService.TrackException(e, withEvent, metrics);
		}

		public void TrackUnhandledException(UnhandledExceptionEventArgs e)
		{
			_telemetryService.TrackUnhandledException(e);
		}

		private readonly ITelemetryService _telemetryService;
	}
}
