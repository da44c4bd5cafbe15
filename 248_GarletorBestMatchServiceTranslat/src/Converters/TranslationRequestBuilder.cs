/*
 * Turns translation units and search settings into the service's translation request for one
 * profile and language direction. The three public builders differ only in the units and
 * translation setting they prepare, and all of them call Build. Build serializes the units as one
 * JSON content document for the target culture, attaches the mask and the setting, and asks for
 * JSON output. BuildTranslationSetting copies the search settings field by field through the
 * extractor helpers, and ConvertPenalties maps penalty types by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using Garletor.BestMatchService.TranslationProvider.Helpers;
using Garletor.LanguagePlatform.TranslationMemory;
using Newtonsoft.Json;
using CoreLanguagePair = Garletor.LanguagePlatform.Core.LanguagePair;
using CoreSegment = Garletor.LanguagePlatform.Core.Segment;
using LanguagePair = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.LanguagePair;
using Penalty = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Penalty;
using PenaltyType = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums.PenaltyType;
using SearchSettings = Garletor.LanguagePlatform.TranslationMemory.SearchSettings;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    /// <summary>
    /// Builds the translation service's translate and concordance requests of one translation profile and
    /// language direction: the units (or the searched text) go as one content model document in JSON, with the
    /// mask, the search settings and the profile id in the request's definition.
    /// </summary>
    public class TranslationRequestBuilder
    {
        private readonly CoreLanguagePair _languageDirection;
        private readonly string _profileId;
        private readonly IBCMConverter _bcmConverter;

        public TranslationRequestBuilder(CoreLanguagePair languageDirection, string profileId, IBCMConverter bcmConverter)
        {
            _languageDirection = languageDirection;
            _profileId = profileId;
            _bcmConverter = bcmConverter;
        }

        /// <summary>
        /// This is a plain lookup with no fragment search. A null mask means every unit is
        /// searched.
        /// </summary>
        public TranslationRequestModel BuildForTranslate(IList<TranslationUnit> translationUnits, bool[] mask, SearchSettings searchSettings)
        {
            return Build(translationUnits, mask, BuildTranslationSetting(searchSettings));
        }

        /// <summary>
        /// As the plain translate request, with the subsegment (fragment) search settings and condition.
        /// </summary>
        public TranslationRequestModel BuildForTranslate(IList<TranslationUnit> translationUnits, bool[] mask, SearchSettings searchSettings,
            SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition subsegmentSearchCondition)
        {
            var translationSetting = BuildTranslationSetting(searchSettings);
            // Without subsegment settings, this overload equals the plain one, and the search
            // condition is used only when settings are given.
            if (subsegmentSettings != null)
            {
                translationSetting.IsSubsegment = true;
                translationSetting.SubsegmentSettings = SubsegmentSearchSettingsExtractor.ExtractSubsegmentSearchSettings(subsegmentSettings, subsegmentSearchCondition);
            }

            return Build(translationUnits, mask, translationSetting);
        }

        /// <summary>
        /// A concordance request for the searched text: a unit whose source (source concordance) or target
        /// (target concordance) is the text.
        /// </summary>
        public TranslationRequestModel BuildForConcordance(SearchSettings searchSettings, CoreSegment searchSegment)
        {
            // Any mode other than target concordance is sent as a source concordance.
            var isTargetConcordance = searchSettings.Mode == SearchMode.TargetConcordanceSearch;
            // The searched text goes on the side being searched, and the other side is an empty
            // segment in the pair's culture. For example, a target search for "Haus" sends an
            // empty source with "Haus" as the target.
            var translationUnit = isTargetConcordance
                ? new TranslationUnit(new CoreSegment(_languageDirection.SourceCulture), searchSegment)
                : new TranslationUnit(searchSegment, new CoreSegment(_languageDirection.TargetCulture));
            var translationSetting = BuildTranslationSetting(searchSettings);
            translationSetting.IsTargetConcordanceSearch = isTargetConcordance;
            // There is one unit and it is always searched, so the mask is a single true.
            return Build(new[] { translationUnit }, new[] { true }, translationSetting);
        }

        private TranslationRequestModel Build(IList<TranslationUnit> translationUnits, bool[] mask, TranslationSetting translationSetting)
        {
            // The whole batch becomes one document, serialized into a single string, so the
            // request's text list has one entry whatever the unit count.
            var document = _bcmConverter.ConvertToDocument(translationUnits, _languageDirection.TargetCultureName);
            // Windows line breaks are removed from the serialized JSON. The mask defaults to true
            // for every unit, so 3 units give {true, true, true}.
            return new TranslationRequestModel
            {
                Content = new Content
                {
                    InputFormat = ContentInputFormat.JsonBcm,
                    Text = new List<string> { JsonConvert.SerializeObject(document).Replace("\r\n", string.Empty) }
                },
                Definition = new TranslationDefinition
                {
                    TranslationProfileId = _profileId,
                    Settings = new TranslationRequestSetting
                    {
                        Mask = mask ?? Enumerable.Repeat(true, translationUnits.Count).ToArray(),
                        Translation = translationSetting,
                        OutputFormat = TranslationRequestSettingOutputFormat.JsonBcm
                    }
                },
                LanguagePair = new LanguagePair
                {
                    Source = _languageDirection.SourceCultureName,
                    Target = _languageDirection.TargetCultureName
                }
            };
        }

        private static TranslationSetting BuildTranslationSetting(SearchSettings searchSettings)
        {
            // Null settings yield a default setting, so none of the caller's limits, filters or
            // penalties are sent.
            if (searchSettings == null)
            {
                return new TranslationSetting();
            }

            // Tokens and alignment data are always requested, and the search mode passes through
            // the scrubber rather than being sent unchanged.
            return new TranslationSetting
            {
                MaxResults = searchSettings.MaxResults,
                MinScore = searchSettings.MinScore,
                SearchMode = LanguageCloudSettingsScrubber.ScrubSearchMode(searchSettings.Mode),
                Penalties = ConvertPenalties(searchSettings.Penalties),
                Filters = FilterExpressionExtractor.ExtractFiltersSettings(searchSettings),
                HardFilter = FilterExpressionExtractor.BuildFilterOnExpression(searchSettings.HardFilter),
                SortSpecification = SortingSpecificationExtractor.ExtractSortSpecification(searchSettings),
                AutoLocalizationSettings = AutoLocalizationSettingsExtractor.ExtractAutoLocalizationSettings(searchSettings.AutoLocalizationSettings),
                AdvancedTokenizationLegacyScoring = searchSettings.AdvancedTokenizationLegacyScoring,
                IncludeTokens = true,
                IncludeAlignmentData = true
            };
        }

        /// <summary>
        /// Each penalty goes as the service's penalty of the same name; a type the service doesn't know is left out.
        /// </summary>
        private static ICollection<Penalty> ConvertPenalties(IEnumerable<Garletor.LanguagePlatform.TranslationMemory.Penalty> penalties)
        {
            var result = new List<Penalty>();
            if (penalties == null)
            {
                return result;
            }

            foreach (var penalty in penalties)
            {
                // Types are matched by enum name, so a penalty whose name has no counterpart in
                // the service's enum is dropped. A null list gives an empty list, not null.
                if (Enum.TryParse(penalty.PenaltyType.ToString(), out PenaltyType penaltyType))
                {
                    result.Add(new Penalty { Malus = penalty.Malus, PenaltyType = penaltyType });
                }
            }

            return result;
        }
    }
}
