using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// The base of the language resource editors: the bundle an editor edits, and the usage event an edit sends.
	/// </summary>
	public abstract class AbstractLanguageResourceEditor : ILanguageResourceEditor
	{
		protected readonly LanguageResourceBundle _languageResourceBundle;

		protected AbstractLanguageResourceEditor(LanguageResourceBundle languageResourceBundle)
		{
			_languageResourceBundle = languageResourceBundle;
		}

		public abstract void Edit(LanguageResourceEntry languageResourceEntry);

		/// <summary>
		/// Tells the program's telemetry service (where the platform offers one) which resource of which language was
		/// changed, and its new values.
		/// </summary>
		protected void TriggerTrackEvent(LanguageResourceType languageResourceType, string resourceValues)
		{
			ITelemetryService telemetryService = null;
			if (GlobalServices.Context?.TryGetService(out telemetryService) != true)
			{
				return;
			}
			var trackingEvent = new TrackingEvent("Language Resource Changed");
			trackingEvent.Properties.Add("Resource Type", languageResourceType.ToString());
			trackingEvent.Properties.Add("Language", _languageResourceBundle.LanguageCode);
			trackingEvent.Properties.Add("Values", resourceValues ?? string.Empty);
			telemetryService.TrackEvent(trackingEvent);
		}
	}
}
