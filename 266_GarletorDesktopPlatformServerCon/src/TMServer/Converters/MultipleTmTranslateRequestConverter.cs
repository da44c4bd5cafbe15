/*
 * Builds one segment and subsegment search request that covers several translation memories. It
 * trims the input units to at most the last two when the mask has more than one entry, and gives
 * any unit that lacks one an empty target segment. When two or more units remain, the first
 * becomes the preceding context and the second the content. Each memory id is paired with the
 * penalty at the same index, and the search settings are converted into their REST form.
 */
using System.Collections.Generic;
using System.Linq;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using ServerPlugin = Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using SearchMode = Garletor.LanguagePlatform.TranslationMemory.SearchMode;
using Segment = Garletor.LanguagePlatform.Core.Segment;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    internal class MultipleTmTranslateRequestConverter
    {
        /// <summary>
        /// The providerPenalties array needs at least as many entries as languageDirectionIds.
        /// translationUnits must not be empty, because the first unit is always read.
        /// </summary>
        public PostSegmentAndSubsegmentSearch GetMultipleTmTranslateRequest(ServerPlugin.LanguageDirectionIdentity[] languageDirectionIds, 
            int[] providerPenalties, SearchSettings settings, SubsegmentSearchSettings subsegmentSearchSettings, 
            TranslationUnit[] translationUnits, bool[] mask, bool isAsianLanguage)
        {
            var translationUnitsList = RemoveExtraContext(translationUnits, mask);
            // All units get their empty target in the first direction's target language. The units
            // are changed in place, because the list holds the caller's objects.
            AddMissingTargetSegments(translationUnitsList, languageDirectionIds[0].Target);

            var (context, content) = GetContextAndContent(translationUnitsList);

            var tmInfoList = new List<TranslationMemoryInfo>();
            for (var i=0; i< languageDirectionIds.Length; i++)
            {
                tmInfoList.Add(new TranslationMemoryInfo
                {
                    TranslationMemoryId = languageDirectionIds[i].TranslationMemoryId,
                    Penalty = providerPenalties[i]
                });
            }

            // SearchForFuzzyWhenExactMatch is true for every mode except NormalSearch. The context
            // is sent only when a preceding unit exists.
            return new PostSegmentAndSubsegmentSearch
            {
                Content = content,
                Context = context == null ? null : new FragmentContext { Previous = context },
                Settings = EntityConverters.ToRestSearchSettings(settings, isAsianLanguage),
                SubsegmentSettings = EntityConverters.ToRestSubsegmentSearchSettings(subsegmentSearchSettings),
                SearchForFuzzyWhenExactMatch = settings.Mode != SearchMode.NormalSearch,
                TranslationMemories = tmInfoList,
                ResponseType = "Legacy"
            };
        }

        private (Fragment, Fragment) GetContextAndContent(List<TranslationUnit> translationUnits)
        {
            // Only the first two units are read. With a null mask and three units, unit 0 becomes
            // the context, unit 1 the content, and unit 2 is not sent.
            if (translationUnits.Count > 1)
            {
                var contextUnits = new List<TranslationUnit> { translationUnits[0] };
                var context = ConvertToFragment(contextUnits, false);

                var contentUnits = new List<TranslationUnit> { translationUnits[1] };
                var content = ConvertToFragment(contentUnits, true);

                return (context, content);
            }

            // A single unit is sent as content with no context.
            var uniqueUnits = new List<TranslationUnit> { translationUnits[0] };
            var fragment = ConvertToFragment(uniqueUnits, true);
            return (null, fragment);
        }

        private static List<TranslationUnit> RemoveExtraContext(TranslationUnit[] translationUnits, bool[] mask)
        {
            // Only the mask's length is used, never its values. For example, a mask of length 3
            // with 5 units keeps units 3 and 4, while a null mask or a length of 0 or 1 keeps all
            // of them.
            return mask == null || mask.Count() <= 1 ? translationUnits.ToList() : translationUnits.Skip(translationUnits.Length - 2).ToList();
        }

        private void AddMissingTargetSegments(List<TranslationUnit> translationUnitsList, string targetLanguage)
        {
            foreach (var transUnit in translationUnitsList)
            {
                if (transUnit.TargetSegment == null)
                {
                    transUnit.TargetSegment = new Segment(new CultureCode(targetLanguage));
                }
            }
        }

        /// <summary>
        /// User name system fields are included for content but left out for context. The async
        /// conversion is waited on through LegacyAsyncHelpers, so this call blocks until it
        /// finishes.
        /// </summary>
        private Fragment ConvertToFragment(List<TranslationUnit> translationUnits, bool includeUserNameSystemFields)
        {
            var settings = new TransUnitConversionSettings { ConversionType = TransUnitConversionType.ForConversionProvider, IncludeUserNameSystemFields = includeUserNameSystemFields };
            var converter = new TransUnitToBcmConverter(settings, LanguageRegistryApi.Instance.CultureMetadataManager);
            return LegacyAsyncHelpers.WrapAsyncCode(() => converter.ConvertToFragmentAsync(translationUnits.ToArray()));
        }
    }
}
