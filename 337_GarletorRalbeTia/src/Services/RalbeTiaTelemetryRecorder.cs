using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.Services
{
	/// <summary>
	/// Turns tip openings, welcome-link clicks and finished flows into tracking events carrying
	/// named properties and metrics, and passes each event to the telemetry service.
	/// </summary>
	internal class RalbeTiaTelemetryRecorder : IRalbeTiaTelemetryRecorder
	{
		private readonly ITelemetryService _telemetryService;

		public RalbeTiaTelemetryRecorder(ITelemetryService telemetryService)
		{
			_telemetryService = telemetryService;
		}

		public void RecordTipOpened(Tip tip, string view)
		{
			var tipEvent = new TrackingEvent("RalbeTia - Open Tip From Useful Tips View");

			// A tip id that is not numeric leaves tipId at 0, so all such tips are reported with
			// the same id of 0.
			int.TryParse(tip.Id, out var tipId);

			tipEvent.Metrics.Add("RalbeTia - Tip Id", tipId);
			tipEvent.Properties.Add("RalbeTia - Title", tip.Title);
			tipEvent.Properties.Add("RalbeTia - Category", tip.Category);
			tipEvent.Properties.Add("RalbeTia - View", view);

			_telemetryService.TrackEvent(tipEvent);
		}
		public void RecordWelcomeLinkOpened(string url)
		{
			var tipEvent = new TrackingEvent("RalbeTia - Welcome Link Opened");
			tipEvent.Properties.Add("RalbeTia - Welcome URL", url);
			_telemetryService.TrackEvent(tipEvent);
		}

		public void RecordRalbeTiaFlow(string flowName, List<string> visitedPages)
		{
			var tipEvent = new TrackingEvent("RalbeTia - Displayed Flow ");
			tipEvent.Properties.Add("RalbeTia - FlowName", flowName);

			// Each distinct visited page becomes a metric with value 1, and repeats are skipped.
			// For example, pages A, B, A produce A=1 and B=1, so the event shows which pages were
			// seen but not how often.
			foreach (var visitedPage in visitedPages)
			{
				if (!tipEvent.Metrics.ContainsKey(visitedPage))
				{
					tipEvent.Metrics.Add(visitedPage, 1);
				}
			}

			_telemetryService.TrackEvent(tipEvent);
		}
	}
}
