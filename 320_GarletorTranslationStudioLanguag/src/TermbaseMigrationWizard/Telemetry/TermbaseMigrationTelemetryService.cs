/*
 * Turns the per-termbase telemetry of a migration run into one tracking event and sends it through
 * the platform telemetry service. Per-termbase values become text lists numbered from 1, and
 * nothing is sent when no telemetry service was supplied.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Telemetry
{
	using System.Collections.Generic;
	using System.Linq;

	using LanguageCloud.TermbaseMigrationWizard.Interfaces;

	using Garletor.Desktop.Platform.Services;
	using Garletor.Platform.Interfaces.Telemetry;

	public class TermbaseMigrationTelemetryService : ITermbaseMigrationTelemetryService
	{
		private readonly ITelemetryService _telemetryService;
		private readonly bool _isTelemetryServiceAvailable;

		public TermbaseMigrationTelemetryService(ITelemetryService telemetryService)
		{
			_telemetryService = telemetryService;
			// Fixed at construction; a null service turns every tracking call into a no-op.
			_isTelemetryServiceAvailable = _telemetryService != null;
		}


		public void TrackMigrateLocalTbsToCloudTelemetryEvent(string duration, ICollection<TermbaseMigrationTelemetryData> telemetryData)
		{
			if (!_isTelemetryServiceAvailable)
			{
				return;
			}

			var trackingEvent = new TrackingEvent("Migrate Local Termbases to Cloud");
			trackingEvent.Properties.Add("Migrate Local Termbases to Cloud Duration", duration);
			// The termbase count is a metric, while the duration and the per-termbase lists are
			// string properties.
			trackingEvent.Metrics.Add("Termbases Created", telemetryData.Count);
			trackingEvent.Properties.Add("Term Count", PrintTermCount(telemetryData));
			trackingEvent.Properties.Add("Termbase Languages Count", PrintLanguagesCount(telemetryData));
			trackingEvent.Properties.Add("Termbase Languages", PrintTermbaseLanguages(telemetryData));

			_telemetryService.TrackEvent(trackingEvent);
		}

		private string PrintTermCount(ICollection<TermbaseMigrationTelemetryData> telemetryData)
		{
			// Numbers entries from 1 and joins them with "; ", so term counts 10 and 25 give
			// "Termbase 1: 10; Termbase 2: 25". Aggregate has no seed, so an empty collection
			// throws InvalidOperationException.
			return telemetryData.Select((data, index) => $"Termbase {index + 1}: {data.TermCount}").Aggregate((s1, s2) => s1 + "; " + s2);
		}

		private string PrintTermbaseLanguages(ICollection<TermbaseMigrationTelemetryData> telemetryData)
		{
			// Languages within one entry are joined with ", "; a null TermbaseLanguages makes
			// string.Join throw ArgumentNullException.
			return telemetryData.Select((data, index) => $"Termbase {index + 1}: {string.Join(", ", data.TermbaseLanguages)}").Aggregate((s1, s2) => s1 + "; " + s2);
		}

		private string PrintLanguagesCount(ICollection<TermbaseMigrationTelemetryData> telemetryData)
		{
			return telemetryData.Select((data, index) => $"Termbase {index + 1}: {data.LanguageCount}").Aggregate((s1, s2) => s1 + "; " + s2);
		}
	}
}
