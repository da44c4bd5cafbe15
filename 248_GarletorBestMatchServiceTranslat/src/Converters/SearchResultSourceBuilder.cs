/*
 * Copies the source-side details of a translation service response into core search results. Build
 * takes the first enriched content entry from the source's insights. When one exists, it reads
 * word counts, document placeables, sort order, the source segment and a hash from that entry's
 * dynamically typed content, using one helper per result field. When no entry exists, the search
 * results are left unchanged.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Linq;
using SortSpecification = Garletor.LanguagePlatform.TranslationMemory.SortSpecification;
using static Garletor.LanguagePlatform.TranslationMemory.SortSpecification;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    public class SearchResultSourceBuilder
    {
        private readonly IBCMConverter _converter;
        private readonly PlaceablesBuilder _placeablesBuilder;

        public SearchResultSourceBuilder(IBCMConverter converter, PlaceablesBuilder placeablesBuilder)
        {
            _converter = converter;
            _placeablesBuilder = placeablesBuilder;
        }

/// <summary>
/// Result fields are set only when a source document is found, so otherwise their earlier values
/// remain. Member names on sourceDocument are bound at run time and are not checked by the
/// compiler.
/// </summary>
public void Build(TranslationResultModel resultContract, SearchResults coreResults)
{
    dynamic sourceDocument = DetermineBestSourceDocument(resultContract.Source);

    if (sourceDocument != null)
    {
        coreResults.SourceWordCounts = CreateSourceWordCounts(sourceDocument);
        coreResults.DocumentPlaceables = _placeablesBuilder.BuildMemoryPlaceables(sourceDocument.content.insights.documentPlaceables);
        coreResults.SortOrder = CreateSortSpecification(sourceDocument);
        coreResults.SourceSegment = CreateSourceSegment(sourceDocument);
              coreResults.SourceHash = (long)sourceDocument.content.insights.sourceHash;
    }
}

        /// <summary>
        /// Returns null when the source or its insights are absent or enrichedContent has no
        /// values. With several entries, only the one at index 0 is used.
        /// </summary>
        private dynamic DetermineBestSourceDocument(TaggedContent source)
        {
            if (source?.Insights != null && source.Insights.enrichedContent.HasValues)
            {
                return source.Insights.enrichedContent[0];
            }
            return null;
        }

        /// <summary>
        /// Only the source segment of the converted unit is kept. Empty text, or a null result from
        /// the converter, gives null.
        /// </summary>
        private Segment CreateSourceSegment(dynamic sourceDocument)
        {
            // Extract the text from the source document
            string sourceText = sourceDocument.content.text.ToString();
            if (!string.IsNullOrEmpty(sourceText))
            {
                var translationUnit = _converter.ConvertToLingua(sourceText, true);
                return translationUnit?.SourceSegment;
            }
            return null; // Return null if the source text is null or empty
        }

        /// <summary>
        /// Criteria are added in collection order. Enum.Parse is case-sensitive here, so a
        /// direction text that matches no SortDirection member throws.
        /// </summary>
        private SortSpecification CreateSortSpecification(dynamic sourceDocument)
        {
            SortSpecification sort = new SortSpecification();
            dynamic insights = sourceDocument.content.insights;
            if (insights.sortOrder.criteria.HasValues == false)
            {
                return sort;
            }
            foreach (var criteria in insights.sortOrder.criteria)
            {
                SortCriterium sortcrit = new SortCriterium
                {
                    FieldName = criteria.fieldName.ToString(),
                    Direction = (SortDirection)System.Enum.Parse(typeof(SortDirection), criteria.direction.Value)
                };
                sort.Add(sortcrit);
            }
            return sort;
        }

        /// <summary>
        /// Each of the five counts is cast to int from sourceWordCounts, so a value that can't
        /// convert fails at run time.
        /// </summary>
        private WordCounts CreateSourceWordCounts(dynamic sourceDocument)
        {
            dynamic insights = sourceDocument.content.insights;
                      return new WordCounts
            {
                Characters = (int)insights.sourceWordCounts.characters,
                Segments = (int)insights.sourceWordCounts.segments,
                Words = (int)insights.sourceWordCounts.words,
                Tags = (int)insights.sourceWordCounts.tags,
                Placeables = (int)insights.sourceWordCounts.placeables
            };
        }
    }
}
