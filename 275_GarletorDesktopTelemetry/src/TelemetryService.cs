using System;
using System.Collections.Generic;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Telemetry
{
	/// <summary>
	/// Sends usage data through an Application Insights client. The licence names added are sent
	/// with every item as the "Licenses" property.
	/// </summary>
	internal class TelemetryService : AbstractService, ITelemetryService
	{
		public const string LicensesProperty = "Licenses";

		private readonly TelemetryClient _client;
		private readonly List<string> _licenseNames = new List<string>();

		public TelemetryService(TelemetryClient client)
		{
			_client = client;
		}

		public void AddLicenseName(string licenseName)
		{
			if (string.IsNullOrEmpty(licenseName) || _licenseNames.Contains(licenseName))
			{
				return;
			}

			_licenseNames.Add(licenseName);
			_client.Context.GlobalProperties[LicensesProperty] = string.Join(",", _licenseNames);
		}

		public void FlushData()
		{
			_client.Flush();
		}

		public void TrackEvent(ITrackingEvent trackingEvent)
		{
			_client.TrackEvent(trackingEvent.EventName, trackingEvent.Properties, trackingEvent.Metrics);
		}

		public void TrackException(Exception ex)
		{
			_client.TrackException(ex);
		}

		public void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics)
		{
			_client.TrackException(ex, properties, metrics);
		}

		/// <summary>
		/// An exception the user was shown, marked with the "Displayed" property.
		/// </summary>
		public void TrackDisplayedException(Exception exception)
		{
			_client.TrackException(exception, new Dictionary<string, string> { { "Displayed", "true" } });
		}

		/// <summary>
		/// An exception nothing caught, sent at once with critical severity, since the process
		/// may end right after.
		/// </summary>
		public void TrackUnhandledException(UnhandledExceptionEventArgs e)
		{
			if (e.ExceptionObject is Exception exception)
			{
				_client.TrackException(new ExceptionTelemetry(exception) { SeverityLevel = SeverityLevel.Critical });
				_client.Flush();
			}
		}

		public void TrackView(string viewName)
		{
			_client.TrackPageView(viewName);
		}
	}
}
