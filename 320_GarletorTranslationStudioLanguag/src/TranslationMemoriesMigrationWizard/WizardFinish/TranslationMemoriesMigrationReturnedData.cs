/*
 * Success payload of the migration job, carrying the run's telemetry data to the telemetry
 * decorator.
 */
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish
{
	public class TranslationMemoriesMigrationReturnedData
	{
		public IMigrationTelemetryData TelemetryData { get; set; }
	}
}
