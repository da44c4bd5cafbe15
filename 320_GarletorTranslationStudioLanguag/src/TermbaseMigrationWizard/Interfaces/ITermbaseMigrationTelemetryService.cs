/*
 * Sends one telemetry event for moving local termbases to the cloud, with the duration passed as a
 * string and a collection of telemetry data.
 */
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Telemetry;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ITermbaseMigrationTelemetryService
	{
		void TrackMigrateLocalTbsToCloudTelemetryEvent(string duration, ICollection<TermbaseMigrationTelemetryData> telemetryData);
	}
}
