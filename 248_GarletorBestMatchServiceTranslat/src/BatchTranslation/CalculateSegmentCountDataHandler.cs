/*
 * Adds up the character, segment and word counts of the units switched on by the mask into a new
 * SourceSegmentCountData on the shared batch data. It then logs the totals at debug level and
 * passes the data to the next handler in the chain.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    /// <summary>
    /// A handler used to compute the total numbers of words, segments and characters from input translation units
    /// </summary>
    public class CalculateSegmentCountDataHandler : Handler<BatchTranslationData>
    {
        private const string CountDataMessage = "Translation units count data for batch translation. Segments: {0}. Words: {1}. Characters: {2}.";
        private readonly ILogger _logger;
        private readonly List<WordCounts> _segmentsStatistics;

        public CalculateSegmentCountDataHandler(ILogger logger, List<WordCounts> segmentsStatistics)
        {
            _logger = logger;
            _segmentsStatistics = segmentsStatistics;
        }

        public override void Handle(BatchTranslationData batchTranslationData)
        {
            // Replaced on every call, so totals never carry over from an earlier run.
            batchTranslationData.SourceSegmentCountData = new SourceSegmentCountData();

            // The loop follows the statistics list rather than the mask, so Mask needs at least as
            // many entries or indexing throws. Entry i of both refers to the same unit. For
            // example, a mask of {true, false} with word counts 3 and 5 gives WordCount 3.
            for (var i = 0; i < _segmentsStatistics.Count; i++)
            {
                if (batchTranslationData.Mask[i])
                {
                    var wordCounts = _segmentsStatistics[i];
                    batchTranslationData.SourceSegmentCountData.Increment(
                        wordCounts.Characters,
                        wordCounts.Segments,
                        wordCounts.Words);
                }
            }

            _logger.LogDebug(CountDataMessage, batchTranslationData.SourceSegmentCountData.SegmentCount, batchTranslationData.SourceSegmentCountData.WordCount, batchTranslationData.SourceSegmentCountData.CharacterCount);
            // Forwarding comes after the totals are filled, so later handlers see them.
            base.Handle(batchTranslationData);
        }
    }
}
