/*
 * Turns each of three editor actions into a named tracking event, tags it with a shared usage
 * category and with that action's details written as strings, and hands it to the telemetry
 * service.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TranslationStudio.AlignmentEditor.GoTo;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// Reports the use of the alignment editor's go-to pane, segment split and segment insert to the telemetry service.
	/// </summary>
	internal class AlignmentTelemetryRecorder : IAlignmentTelemetryRecorder
	{
		/// <summary>
		/// Every event this class builds carries this value under Usage Category.
		/// </summary>
		private const string Category = "Alignment Editor";
		private readonly ITelemetryService _telemetryService;

		public AlignmentTelemetryRecorder(ITelemetryService telemetryService)
		{
			_telemetryService = telemetryService;
		}

		public void RecordGoToAction(GoToAlignmentEvent goToEvent)
		{
			TrackingEvent trackingEvent = new TrackingEvent("Alignment Go To");
			trackingEvent.Properties.Add("Usage Category", Category);
			trackingEvent.Properties.Add("Direction", goToEvent.NavigationDirection.ToString());
			trackingEvent.Properties.Add("Connection", goToEvent.GoToModel.AlignmentConnection.ToString());
			// A quality or confirmation left null on the go-to model is reported as Any, so both
			// properties are always present.
			trackingEvent.Properties.Add("Quality", goToEvent.GoToModel.AlignmentQuality?.ToString() ?? "Any");
			trackingEvent.Properties.Add("Status", goToEvent.GoToModel.AlignmentConfirmed?.ToString() ?? "Any");
			// With no telemetry service given, the event is built and then dropped without error.
			_telemetryService?.TrackEvent(trackingEvent);
		}

		public void RecordSegmentSplitAction(bool isUndo)
		{
			TrackingEvent trackingEvent = new TrackingEvent("Alignment Segment Split");
			trackingEvent.Properties.Add("Usage Category", Category);
			// Undo is reported as the bool's text, True or False.
			trackingEvent.Properties.Add("Undo", isUndo.ToString());
			_telemetryService?.TrackEvent(trackingEvent);
		}

		public void RecordInsertSegmentAction(bool insertBefore, bool isUndo)
		{
			TrackingEvent trackingEvent = new TrackingEvent("Alignment Segment Insert");
			trackingEvent.Properties.Add("Usage Category", Category);
			trackingEvent.Properties.Add("Position", insertBefore ? "Before" : "After");
			trackingEvent.Properties.Add("Undo", isUndo.ToString());
			_telemetryService?.TrackEvent(trackingEvent);
		}
	}
}
