/*
 * Counts the segment pairs of each paragraph that is not structure as the bilingual content
 * handler visits them. Each pair's source word counts go through the statistics helper into a
 * bucket keyed by confirmation level, translation origin and lock state. Per-level totals build up
 * in TotalConfirmationStatistics at the same time. Both collections start empty in the constructor
 * and grow across calls, so one instance sums the whole file.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    /// <summary>
    /// Counts the source segments of a translatable file as its bilingual content goes by: by confirmation level,
    /// and into the cloud's document statistics, a bucket for each confirmation level, translation origin and lock
    /// state (with the fuzzy band of the project's analysis bands for a TM fuzzy match).
    /// </summary>
    public class ConfirmationStatisticsProcessor : AbstractBilingualContentHandler
    {
        /// <summary>
        /// The three dimensions that key the document statistics buckets. They are shared by all
        /// instances and passed unchanged with every update.
        /// </summary>
        private static readonly List<DocumentStatisticsDimensions> Dimensions = new List<DocumentStatisticsDimensions>
        {
            DocumentStatisticsDimensions.ConfirmationLevel,
            DocumentStatisticsDimensions.TranslationOrigin,
            DocumentStatisticsDimensions.Locked
        };

        private readonly ITranslatableFile _translatableFile;
        private readonly IStatisticsComputerHelper _statisticsComputerHelper;
        private readonly ITokensProvider _tokensProvider;

        public ConfirmationStatisticsProcessor(ITranslatableFile translatableFile, IStatisticsComputerHelper statisticsComputerHelper, ITokensProvider tokensProvider)
        {
            _translatableFile = translatableFile;
            _statisticsComputerHelper = statisticsComputerHelper;
            _tokensProvider = tokensProvider;
            TotalConfirmationStatistics = new ConfirmationStatistics();
            DocumentStatisticsData = new Dictionary<string, IDocumentStatisticsData>();
        }

        public ConfirmationStatistics TotalConfirmationStatistics { get; }

        /// <summary>
        /// The document statistics buckets, by their key.
        /// </summary>
        public Dictionary<string, IDocumentStatisticsData> DocumentStatisticsData { get; }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Structure paragraphs add nothing to either count.
            if (paragraphUnit.IsStructure)
            {
                return;
            }

            // Read once per paragraph and passed to the tokens provider for every segment in it.
            var enableIcuTokenization = _translatableFile.Settings.GetSettingsGroup<SourceContentSettings>().EnableIcuTokenization;
            foreach (var segmentPair in paragraphUnit.SegmentPairs)
            {
                var properties = segmentPair.Properties;
                // A pair without properties counts as Unspecified, unlocked and with no
                // translation origin.
                var level = properties?.ConfirmationLevel ?? Garletor.Core.Globalization.ConfirmationLevel.Unspecified;
                // The helper receives the shared bucket dictionary and the running total for this
                // segment's level. The target counts as populated only when it holds at least one
                // item, so an empty target is treated the same as a missing one.
                _statisticsComputerHelper.UpdateResults(new UpdateResultsInput
                {
                    Results = DocumentStatisticsData,
                    SourceCounts = new WordCounts(_tokensProvider.GetTokens(_translatableFile, segmentPair.Source, enableIcuTokenization)),
                    Dimensions = Dimensions,
                    Values = new DimensionValues
                    {
                        ConfirmationLevel = level,
                        TranslationOrigin = properties?.TranslationOrigin,
                        IsLocked = properties != null && properties.IsLocked,
                        AnalysisBands = _translatableFile.Project.AnalysisBands
                    },
                    CountData = TotalConfirmationStatistics[level],
                    IsTargetPopulated = segmentPair.Target != null && segmentPair.Target.Count > 0
                });
            }
        }
    }
}
