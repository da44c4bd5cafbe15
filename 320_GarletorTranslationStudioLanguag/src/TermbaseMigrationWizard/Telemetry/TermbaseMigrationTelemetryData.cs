/*
 * Counts and language names recorded for one migrated termbase, reported by the telemetry service.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Telemetry
{
	using System.Collections.Generic;

	public class TermbaseMigrationTelemetryData
	{
		public int LanguageCount { get; set; }

		public ICollection<string> TermbaseLanguages { get; set; }

		public int TermCount { get; set; }
	}
}
