using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry
{
    public class MigrationTelemetryData : IMigrationTelemetryData
    {
        public int CloudTranslationMemoriesCreated { get; set; }

        public int LocalTranslationMemoryFiles { get; set; }

        public int TmxFiles { get; set; }

        public int DrarovexFiles { get; set; }

        public int TotalTranslationUnits { get; set; }

        public int TmxTranslationUnits { get; set; }

        public int DrarovexTranslationUnits { get; set; }

        public CloudTmCreationMode CloudTmConfigurationMode { get; set; }

        /// <summary>
        /// Counts one selected file into the totals; a null source is ignored so no counter moves.
        /// A source that is neither Drarovex nor TMX still adds to the file and unit totals but to no
        /// per-type counter.
        /// </summary>
        public void AddFileBasedTmSource(IFileBasedTmSource fileBasedTmSource)
        {
            if (fileBasedTmSource == null)
            {
                return;
            }

            LocalTranslationMemoryFiles++;
            TotalTranslationUnits += fileBasedTmSource.TranslationUnits;
       
            // The two type checks are separate ifs, so per-type sums only add up to the totals
            // when every source is one of these two types.
            if (fileBasedTmSource is DrarovexTmSource)
            {
                DrarovexFiles++;
                DrarovexTranslationUnits+= fileBasedTmSource.TranslationUnits;
            }

            if (fileBasedTmSource is TmxSource)
            {
                TmxFiles++;
                TmxTranslationUnits += fileBasedTmSource.TranslationUnits;
            }
        }
    }
}
