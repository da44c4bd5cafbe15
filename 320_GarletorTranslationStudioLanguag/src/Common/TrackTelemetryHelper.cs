/*
 * Sends two telemetry events through ITelemetryService: one recording the allow-source-editing
 * setting, and one recording the file types and languages of a new cloud project.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public class TrackTelemetryHelper : ITrackTelemetryHelper
	{
		private readonly ITelemetryService _telemetryService;

		public TrackTelemetryHelper(ITelemetryService telemetryService)
		{
			_telemetryService = telemetryService;
		}

		public void TrackTelemetryAllowSourceEditingEvent(bool value)
		{
			var trackingEvent = new TrackingEvent(Constants.AllowSourceEditingEventName);
			// The flag is stored as the text "True" or "False".
			trackingEvent.Properties.Add(Constants.AllowSourceEditingPropertyName, value.ToString());
			_telemetryService.TrackEvent(trackingEvent);
		}

		public void TrackTelemetryFileTypesLanguages(IEnumerable<string> fileTypes, string sourceLanguageIsoCode, IEnumerable<string> targetLanguagesIsoCodes)
		{
			var trackingEvent = new TrackingEvent("New Cloud Project File Types and Languages");
			// The values are joined with commas and no spaces, so ["de-DE","fr-FR"] becomes
			// "de-DE,fr-FR", and an empty list gives an empty string.
			trackingEvent.Properties.Add("File Types", string.Join(",", fileTypes));
			trackingEvent.Properties.Add("Source Language", sourceLanguageIsoCode);
			trackingEvent.Properties.Add("Target Languages", string.Join(",", targetLanguagesIsoCodes));
			_telemetryService.TrackEvent(trackingEvent);
		}
	}
}
