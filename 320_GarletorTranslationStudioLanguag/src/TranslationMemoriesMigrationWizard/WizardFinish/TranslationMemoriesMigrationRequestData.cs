/*
 * State passed along the whole migration chain: the id of the cloud memory most recently created,
 * and telemetry that each link adds to.
 */
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish
{
	public class TranslationMemoriesMigrationRequestData
	{
		public TranslationMemoriesMigrationRequestData()
		{
			TelemetryData = new MigrationTelemetryData();
		}

		public string TranslationMemoryId { get; set; }
		public IMigrationTelemetryData TelemetryData { get; set; }
	}
}
