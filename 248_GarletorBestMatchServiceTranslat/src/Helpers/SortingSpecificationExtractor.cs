/*
 * Copies the sort specification from the core search settings into the service model. Each
 * criterion keeps its field name and gets its direction as a string name. It returns null when no
 * sort specification is set, and an empty criteria list gives a specification with no criteria.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using CoreLanguageTranslationMemory = Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Helpers
{
    public class SortingSpecificationExtractor
    {
        public static SortSpecification? ExtractSortSpecification(CoreLanguageTranslationMemory.SearchSettings coreSearchSettings)
        {
            if (coreSearchSettings.SortSpecification == null)
                return null;

            return new SortSpecification
            {
                Criteria = coreSearchSettings.SortSpecification.Criteria.Select(c => new Criteria
                {
                    Direction = c.Direction.ToString(),
                    FieldName = c.FieldName,
                }).ToList(),
            };
        }
    }
}
