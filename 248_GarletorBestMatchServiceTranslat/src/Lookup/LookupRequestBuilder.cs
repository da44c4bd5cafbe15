/*
 * Turns a lookup call, made of search settings, subsegment settings, one or two translation units,
 * a language pair and a profile id, into one TranslationRequestV2 for the translation service.
 * BuildLookupRequest is the only public entry point. It sends the units through the BCM converter
 * to get the fragments for context and for search content, and it maps each core setting onto its
 * BFF counterpart. Enums are mapped either by member name or by a small switch. Filter expressions
 * are sent both as text and as a flat list of the field names they use, with duplicates removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using BffModels = Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using Fragment = Garletor.Core.Bcm.BcmModel.Fragment;

namespace Garletor.BestMatchService.TranslationProvider.Lookup
{
    public class LookupRequestBuilder : ILookupRequestBuilder
    {
        private readonly IBCMConverter _bcmConverter;

        public LookupRequestBuilder(IBCMConverter bcmConverter)
        {
            _bcmConverter = bcmConverter;
        }

        /// <summary>
        /// Requires at least one translation unit. The first unit becomes the previous context only
        /// when two or more are passed. The language pair supplies the culture names and the target
        /// culture used to fill empty targets. Resources is left null, so the profile id alone
        /// defines the request.
        /// </summary>
        public TranslationRequestV2 BuildLookupRequest(SearchSettings settings,
            SubsegmentSearchSettings subsegmentSettings, 
            TranslationUnit[] translationUnits, 
            LanguagePair languagePair,
            string profileId)
        {
            // Context is null when only one unit was passed. In that case the request gets no
            // Context object at all rather than an empty one.
            var contextAndContent = GetContextAndContent(translationUnits, languagePair.TargetCulture);
            var context = contextAndContent.Context;
            var content = contextAndContent.Content;

            return new TranslationRequestV2
            {
                LanguagePair = new BffModels.LanguagePair
                {
                    Source = languagePair.SourceCultureName,
                    Target = languagePair.TargetCultureName,
                },
                Definition = new BffModels.Definition
                {
                    TranslationProfileId = profileId,
                    Resources = null,
                },
                Settings = new BffModels.Settings
                {
                    Favor = GetFavour(settings),
                    Translation = new BffModels.TranslationSettings
                    {
                        Context = context == null ? null : new BffModels.Context { Previous = context },
                        Filters = ExtractFiltersSettings(settings),
                        HardFilter = BuildFilterOnExpression(settings.HardFilter),
                        MaxResults = settings.MaxResults,
                        MinScore = settings.MinScore,
                        Penalties = settings.Penalties?.Select(p => new BffModels.Penalty
                        {
                            Malus = p.Malus,
                            PenaltyType = ConvertPenaltyType(p.PenaltyType)
                        }).ToList(),
                        SubsegmentSettings = new BffModels.SubsegmentSettings 
                        {
                            SubsegmentMatchTypes = subsegmentSettings.SubsegmentMatchTypes?.Select(ConvertSubsegmentMatchType).ToList(),
                            MinBaselineMatchSignificantTokens = subsegmentSettings.MinTM_TDBSignificantFeatures,
                            MinBaselineMatchTokens = subsegmentSettings.MinTM_TDBFeatures,
                            MinFullMatchSignificantTokens = subsegmentSettings.MinSignificantFeatures,
                            MinFullMatchTokens = subsegmentSettings.MinFeatures
                        },
                        SearchForFuzzyWhenExactMatch = settings.Mode == SearchMode.MinimalPenaltyExactMatch,
                    },
                },
                SearchContent = content,
            };
        }

        /// <summary>
        /// Maps the enum by member name, so Enum.Parse throws ArgumentException if the BFF enum has
        /// no member with the same name.
        /// </summary>
        private static BffModels.PenaltyType ConvertPenaltyType(PenaltyType penaltyType) => (BffModels.PenaltyType)Enum.Parse(typeof(BffModels.PenaltyType), penaltyType.ToString());

        /// <summary>
        /// With two or more units, index 0 is the context and index 1 the content, and any further
        /// units are ignored. With a single unit it is the content and the context is null.
        /// </summary>
        private (Fragment Context, Fragment Content) GetContextAndContent(TranslationUnit[] translationUnits, CultureCode targetCulture)
        {
            var tusList = translationUnits.ToList();
            // Runs before the conversion so that every unit passed to the converter has a target
            // segment. A missing target becomes an empty segment in the target culture.
            AddMissingTargetSegments(tusList, targetCulture);

            if (translationUnits.Length > 1)
            {
                var context = _bcmConverter.ConvertToFragment(new[] { translationUnits[0] });
                var content = _bcmConverter.ConvertToFragment(new[] { translationUnits[1] });
                return (context, content);
            }
            var onlyContent = _bcmConverter.ConvertToFragment(new[] { translationUnits[0] });
            return (null, onlyContent);
        }

        private void AddMissingTargetSegments(List<TranslationUnit> translationUnitsList, CultureCode targetCulture)
        {
            foreach (var tu in translationUnitsList)
            {
                if (tu.TargetSegment is null)
                {
                    tu.TargetSegment = new Segment(targetCulture);
                }
            }
        }

        /// <summary>
        /// Only MachineTranslationExcluded narrows the scope. Every other lookup mode, including
        /// any added later, falls through to Complete.
        /// </summary>
        private BffModels.TranslationScope GetFavour(SearchSettings searchSettings)
        {
            switch (searchSettings.MachineTranslationLookup)
            {
                case MachineTranslationLookupMode.MachineTranslationExcluded:
                    return BffModels.TranslationScope.LingotekOnly;
                default: return BffModels.TranslationScope.Complete;
            }
        }

        /// <summary>
        /// TM_TDB maps to "Baseline", matching the MinBaseline* token settings above. Every other
        /// match type is sent as "Full".
        /// </summary>
        private static string ConvertSubsegmentMatchType(SubsegmentMatchType type)
        {
            switch (type)
            {
                case SubsegmentMatchType.TM_TDB:
                    return "Baseline";
                default: return "Full";
            }
        }

        /// <summary>
        /// A null or empty filter collection gives null, not an empty list, so the request carries
        /// no Filters entry.
        /// </summary>
        private static List<BffModels.Filter> ExtractFiltersSettings(SearchSettings coreSearchSettings)
        {
            if (coreSearchSettings.Filters is null || !coreSearchSettings.Filters.Any())
            {
                return null;
            }

            return coreSearchSettings.Filters.Select(f => new BffModels.Filter
            {
                Name = f.Name,
                Penalty = f.Penalty,
                Expression = f.FilterExpression.ToString(),
                Fields = GetFieldContract(f.FilterExpression)
            }).ToList();
        }

        /// <summary>
        /// Walks the expression tree recursively. An atomic node adds one field with its name, its
        /// value type as text and an empty value list. A composed node adds the fields of its left
        /// operand, then those of its right. Any other node type adds nothing.
        /// </summary>
        private static List<BffModels.Field> GetFieldContract(FilterExpression expr)
        {
            var fields = new List<BffModels.Field>();

            // Atomic expression
            if (expr is AtomicExpression ae)
            {
                fields.Add(new BffModels.Field { Name = ae.Value.Name, Type = ae.Value.ValueType.ToString(), Values = new List<string>() });
            }
            // Composed expression
            else if (expr is ComposedExpression ce)
            {
                fields.AddRange(GetFieldContract(ce.LeftOperand));
                fields.AddRange(GetFieldContract(ce.RightOperand));
            }

            // Duplicates are removed by name and the first occurrence is kept in order. For
            // example, (A and B) or A gives the fields A, B.
            return fields
                .GroupBy(field => field.Name)
                .Select(group => group.First())
                .ToList();
        }

        /// <summary>
        /// A null hard filter gives null, so no hard filter is sent.
        /// </summary>
        private BffModels.HardFilter BuildFilterOnExpression(FilterExpression filterExpression)
        {
            if (filterExpression is null)
            {
                return null;
            }

            return new BffModels.HardFilter
            {
                Expression = filterExpression.ToString(),
                Fields = GetFieldContract(filterExpression)
            };
        }
    }
}
