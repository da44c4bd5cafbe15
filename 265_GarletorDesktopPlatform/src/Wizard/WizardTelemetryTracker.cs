/*
 * Collects one wizard run's title, visited pages, help requests and finish state, and sends them
 * as a single tracking event when PushTelemetryPoints is called.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Sends a "Wizard" event with the properties WizardTitle, VisitedPages (in order, joined
	/// with " > "), HelpPages and FinishState.
	/// </summary>
	internal class WizardTelemetryTracker : IWizardTelemetryTracker
	{
		public const string EventName = "Wizard";

		private readonly ITelemetryService _telemetryService;
		private readonly List<string> _visitedPages = new List<string>();
		private readonly List<string> _helpPages = new List<string>();
		private string _title;
		private string _finishState;

		public WizardTelemetryTracker(ITelemetryService telemetryService)
		{
			_telemetryService = telemetryService;
		}

		public void TracKWizardTitle(string title)
		{
			_title = title;
		}

		public void AddToVisitedPages(string key)
		{
			// Duplicates are kept, so going back and forth records a page each time, for example A
			// > B > A.
			_visitedPages.Add(key);
		}

		public void TrackHelpButtonClick(string pageTitle)
		{
			// Each help request is appended in order, even for the same page.
			_helpPages.Add(pageTitle);
		}

		public void TrackFinishAction(string state)
		{
			_finishState = state;
		}

		public void PushTelemetryPoints()
		{
			var trackingEvent = new TrackingEvent(EventName);
			// A missing title or finish state is sent as an empty string rather than null.
			trackingEvent.Properties["WizardTitle"] = _title ?? string.Empty;
			// An empty list joins to an empty string.
			trackingEvent.Properties["VisitedPages"] = string.Join(" > ", _visitedPages);
			trackingEvent.Properties["HelpPages"] = string.Join(" > ", _helpPages);
			trackingEvent.Properties["FinishState"] = _finishState ?? string.Empty;
			_telemetryService.TrackEvent(trackingEvent);

			// Only the lists and the finish state are reset; the title is kept, so a later run
			// reports it unless TracKWizardTitle is called again.
			_visitedPages.Clear();
			_helpPages.Clear();
			_finishState = null;
		}
	}
}
