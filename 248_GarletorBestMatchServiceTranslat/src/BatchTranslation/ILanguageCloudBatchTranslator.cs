/*
 * Contract that turns batch data plus per-unit word count statistics into search results.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public interface ILanguageCloudBatchTranslator
    {
        SearchResults[] Translate(BatchTranslationData batchTranslationData, List<WordCounts> segmentsStatistics);
    }
}
