/*
 * Result payload of a migration run, carrying one telemetry entry per termbase.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Telemetry
{
	using System.Collections.Generic;

	public class TermbaseMigrationReturnData
	{
		public ICollection<TermbaseMigrationTelemetryData> TelemetryData { get; set; }
	}
}
