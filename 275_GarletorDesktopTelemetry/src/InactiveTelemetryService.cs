/*
 * A telemetry service that does nothing. The module returns it when telemetry is off or forced
 * inactive, so callers can report events, views and exceptions without checking whether tracking
 * is enabled.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Telemetry
{
	internal class InactiveTelemetryService : AbstractService, ITelemetryService, IService
	{
		public void AddLicenseName(string licenseName)
		{
		}

		public void FlushData()
		{
		}

		public void TrackEvent(ITrackingEvent trackingEvent)
		{
		}

		public void TrackException(Exception ex)
		{
		}

		public void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics)
		{
		}

		public void TrackDisplayedException(Exception exception)
		{
		}

		public void TrackUnhandledException(UnhandledExceptionEventArgs e)
		{
		}

		public void TrackView(string viewName)
		{
		}
	}
}
