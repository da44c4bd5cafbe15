/*
 * Reports a finished migration of local translation memories to the cloud as one tracking event
 * built from collected telemetry data, and forwards exceptions to the platform telemetry service.
 * Whether a service exists is fixed at construction, and the migration event is skipped when none
 * was given.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry
{
    public class TranslationMemoriesMigrationTelemetryService : ITranslationMemoriesMigrationTelemetryService
    {
        private readonly ITelemetryService _telemetryService;
        private readonly bool _isTelemetryServiceAvailable;

        public TranslationMemoriesMigrationTelemetryService(ITelemetryService telemetryService)
        {
            _telemetryService = telemetryService;
            _isTelemetryServiceAvailable = _telemetryService != null;
        }

        public void TrackException(Exception exception)
        {
            _telemetryService.TrackException(exception);
        }

        /// <summary>
        /// The duration arrives already formatted as text and is stored as given.
        /// </summary>
        public void TrackMigrateLocalTmsToCloudTelemetryEvent(string duration, IMigrationTelemetryData telemetryData)
        {
            if (!_isTelemetryServiceAvailable)
            {
                return;
            }

            // The duration and the chosen setting go in as text properties, and every count goes
            // in as a metric. For example, three TMX files holding 5000 units add TMX Files 3 and
            // TMX TUs 5000.
            var migrateEvent = new Garletor.Platform.Interfaces.Telemetry.TrackingEvent("Migrate Local TMs to Cloud");
            migrateEvent.Properties.Add("Migrate Local TMs to Cloud Duration", duration);
            migrateEvent.Metrics.Add("Cloud TMs Created", telemetryData.CloudTranslationMemoriesCreated);
            migrateEvent.Metrics.Add("Total Files", telemetryData.LocalTranslationMemoryFiles);
            migrateEvent.Metrics.Add("Drarovex Files", telemetryData.DrarovexFiles);
            migrateEvent.Metrics.Add("TMX Files", telemetryData.TmxFiles);
            migrateEvent.Metrics.Add("Total TUs", telemetryData.TotalTranslationUnits);
            migrateEvent.Metrics.Add("Drarovex TUs", telemetryData.DrarovexTranslationUnits);
            migrateEvent.Metrics.Add("TMX TUs", telemetryData.TmxTranslationUnits);
            migrateEvent.Properties.Add("Migration Setting", GetMigrationSettings(telemetryData.CloudTmConfigurationMode));

            _telemetryService.TrackEvent(migrateEvent);
        }

        /// <summary>
        /// Turns the creation mode into its reported label. Any value other than the two checked
        /// falls back to OneCloudTmForAllLocalTms.
        /// </summary>
        private string GetMigrationSettings(CloudTmCreationMode cloudTmCreationMode)
        {
            if (cloudTmCreationMode == CloudTmCreationMode.OneCloudTmForEachLocalTm)
            {
                return "OneCloudTmForEachLocalTm";
            }

            if (cloudTmCreationMode == CloudTmCreationMode.OneCloudTmForEachLanguagePair)
            {
                return "OneCloudTmForEachLanguagePair";
            }

            return "OneCloudTmForAllLocalTms";
        }
    }
}
