/*
 * Declares migration telemetry counters for cloud TMs created, local files, TMX and Drarovex
 * files, and their translation units. It also records the creation mode and accepts sources one at
 * a time. A service sends the event with a string duration and records exceptions.
 */
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces
{
	public interface IMigrationTelemetryData
	{
		int CloudTranslationMemoriesCreated { get; set; }
		int LocalTranslationMemoryFiles { get; set; }
		int TmxFiles { get; set; }
		int DrarovexFiles { get; set; }
		int TotalTranslationUnits { get; set; }
		int TmxTranslationUnits { get; set; }
		int DrarovexTranslationUnits { get; set; }
		CloudTmCreationMode CloudTmConfigurationMode { get; set; }

		/// <summary>
		/// Takes a single source per call, so callers add each migrated source in turn.
		/// </summary>
		void AddFileBasedTmSource(IFileBasedTmSource fileBasedTmSource);
	}

	public interface ITranslationMemoriesMigrationTelemetryService
	{
		void TrackMigrateLocalTmsToCloudTelemetryEvent(string duration, IMigrationTelemetryData telemetryData);
		void TrackException(Exception exception);
	}
}
