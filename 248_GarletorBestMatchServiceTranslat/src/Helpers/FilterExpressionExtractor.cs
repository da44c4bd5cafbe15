/*
 * Converts the core translation memory filter settings into the service's filter models. Each
 * filter's expression is sent in its string form together with the list of fields it references.
 * GetFieldContract builds that list by walking the expression tree.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using CoreLanguageTranslationMemory = Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Helpers
{
    public class FilterExpressionExtractor
    {
        public static List<Filter>? ExtractFiltersSettings(CoreLanguageTranslationMemory.SearchSettings coreSearchSettings)
        {
            // A null filter list and an empty one both give null, not an empty list.
            if (coreSearchSettings.Filters == null || !coreSearchSettings.Filters.Any())
                return null;

            return coreSearchSettings.Filters.Select(f => new Filter
            {
                Name = f.Name,
                Penalty = f.Penalty,
                Expression = f.FilterExpression.ToString(),
                Fields = GetFieldContract(f.FilterExpression),
            }).ToList();
        }

        public static HardFilterSetting? BuildFilterOnExpression(CoreLanguageTranslationMemory.FilterExpression? filterExpression)
        {
            if (filterExpression == null)
                return null;

            return new HardFilterSetting
            {
                Expression = filterExpression.ToString(),
                Fields = GetFieldContract(filterExpression),
            };
        }

        /// <summary>
        /// Recurses through composed expressions and adds one field for each atomic leaf, leaving
        /// its Values list empty. For example, "a = 1 AND (b = 2 OR a = 3)" yields the fields a and
        /// b.
        /// </summary>
        public static List<FilterField> GetFieldContract(CoreLanguageTranslationMemory.FilterExpression expr)
        {
            var fields = new List<FilterField>();

            if (expr is CoreLanguageTranslationMemory.AtomicExpression atom)
            {
                fields.Add(new FilterField()
                {
                    Name = atom.Value.Name,
                    Type = atom.Value.ValueType.ToString(),
                    Values = new List<string>(),
                });
            }

            // An expression that is neither atomic nor composed adds no fields.
            if (expr is CoreLanguageTranslationMemory.ComposedExpression comp)
            {
                fields.AddRange(GetFieldContract(comp.LeftOperand));
                fields.AddRange(GetFieldContract(comp.RightOperand));
            }

            // Duplicate names are removed and the first occurrence is kept, since GroupBy
            // preserves order. If one name appears with different value types, the type of the
            // left-most leaf wins. This deduplication runs at every level of the recursion.
            return fields
                .GroupBy(field => field.Name)
                .Select(group => group.First())
                .ToList();
        }
    }
}
