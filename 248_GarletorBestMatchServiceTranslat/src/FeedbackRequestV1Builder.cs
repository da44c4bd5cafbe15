/*
 * Builds a feedback request that pairs the post-edited target of a translation unit with the
 * machine output cached for its source segment. The constructor fixes the direction, the settings
 * mapping and the exact language-pair key once. Build then reads the search-result cache and
 * translation-resource cache on the API context each time. The engine id is found in the settings
 * mapping, first by the exact key and then by the key of a baseline pair. The language pair sent
 * with the request is either the direction itself or that baseline pair, depending on what the
 * cached engine supports.
 */
using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.BestMatchService.TranslationProvider.Services;
using System.Linq;
using Language = Garletor.BestMatchService.Common.Domain.Language;
using LanguagePair = Garletor.BestMatchService.Common.Domain.LanguagePair;
using FeedbackLanguagePair = Garletor.ApiClientSdk.Feedback.Models.LanguagePair;
using IApiContext = Garletor.BestMatchService.Common.IApiContext;
namespace Garletor.BestMatchService.TranslationProvider
{
    public class FeedbackRequestV1Builder
    {
        private readonly IApiContext _apiContext;
        private readonly Dictionary<string, string> _languagePairMapping;
        private readonly string _languagePairKey;
        private readonly Garletor.LanguagePlatform.Core.LanguagePair _languageDirection;
        private readonly LanguageRegistryApi _languageRegistryApi;

        public FeedbackRequestV1Builder(IApiContext apiContext
            , BestMatchServiceProviderSettings settings
            , Garletor.LanguagePlatform.Core.LanguagePair languageDirection
            , LanguageRegistryApi languageRegistryApi)
        {
            _apiContext = apiContext;
            _languagePairMapping = settings.LanguagePairEngineMapping;
            _languageDirection = languageDirection;
            // The key comes from the same settings helper that defines the mapping keys, so an
            // exact lookup can match.
            _languagePairKey = BestMatchServiceProviderSettings.GetLanguagePairKey(
                _languageDirection.SourceCultureName,
                _languageDirection.TargetCultureName);
            _languageRegistryApi = languageRegistryApi;
        }

        public Garletor.ApiClientSdk.Feedback.Models.FeedbackRequestV1 Build(TranslationUnit translationUnit)
        {
            // The cache is keyed by the weak hash of the source segment. If no output is cached
            // for it, Build returns null, so no feedback is produced for that unit. The engine id
            // is still resolved before this check.
            _apiContext.SearchResultCache.TryGetValue(translationUnit.SourceSegment.GetWeakHashCode(), out var originalOutput);
            var engineId = GetEngineId();
            return originalOutput is null
                ? null
                : new Garletor.ApiClientSdk.Feedback.Models.FeedbackRequestV1()
                {
                    OriginalOutput = originalOutput,
                    PostEdited = translationUnit.TargetSegment.ToPlain(),
                    Source = translationUnit.SourceSegment.ToPlain(),
                    LanguagePair = GetLanguagePair(engineId),
                    Definition = new Garletor.ApiClientSdk.Feedback.Models.FeedbackDefinition()
                    {
                        Resources = new List<Garletor.ApiClientSdk.Feedback.Models.ResourceInstance>()
                        {
                            new Garletor.ApiClientSdk.Feedback.Models.ResourceInstance()
                            {
                                // engineId is an empty string when no mapping entry matched, and
                                // the request is still built with that value.
                                ResourceId = engineId,
                                Type = Garletor.BestMatchService.Common.Domain.ProviderType.LanguageCloud.ToString(),
                            }
                        }
                    }
                };
        }

        /// <summary>
        /// Lookup order is the exact direction key first, then the baseline key, then an empty
        /// string. The baseline key is computed again for the read, which repeats the language
        /// registry lookups.
        /// </summary>
        private string GetEngineId()
        {
            if (_languagePairMapping.ContainsKey(_languagePairKey))
            {
                return _languagePairMapping[_languagePairKey];
            }

            if (_languagePairMapping.ContainsKey(FallbackLanguagePairKey()))
            {
                return _languagePairMapping[FallbackLanguagePairKey()];
            }

            return string.Empty;
        }

        /// <summary>
        /// The baseline pair's culture names are joined with "/". For example, a baseline of "en"
        /// and "de" gives the key "en/de".
        /// </summary>
        string FallbackLanguagePairKey()
        {
            var createLanguagePair = CreateLanguagePair();
            var baseLine = createLanguagePair.GetLanguageCloudLanguagePairWithBaseline(_apiContext.TranslationResourcesCache);
            return baseLine.Source.CultureName + "/" + baseLine.Target.CultureName;
        }

        /// <summary>
        /// Both culture names are resolved through the language registry and wrapped into the
        /// domain pair needed for the baseline lookup.
        /// </summary>
        private LanguagePair CreateLanguagePair()
        {
            var sourceLanguage = _languageRegistryApi.GetLanguage(_languageDirection.SourceCultureName);
            var targetLanguage = _languageRegistryApi.GetLanguage(_languageDirection.TargetCultureName);
            var lgSource = new Language(sourceLanguage);
            var lgTarget = new Language(targetLanguage);
            return new LanguagePair()
            {
                Source = lgSource,
                Target = lgTarget
            };
        }


        /// <summary>
        /// Only engines in the resource cache whose Id equals resourceId are considered.
        /// </summary>
        private FeedbackLanguagePair GetLanguagePair(string resourceId)
        {
            var engines = _apiContext.TranslationResourcesCache.TranslationEngines
                .Where(e => e.Id == resourceId).ToList();
            // The direction itself is reported when no cached engine has this id (an empty id, for
            // instance) or when any such engine matches the direction's cultures, ignoring case.
            if (engines.Count == 0 || engines.Any(e => string.Equals(e.LanguagePair.Source.CultureName, _languageDirection.SourceCultureName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(e.LanguagePair.Target.CultureName, _languageDirection.TargetCultureName, StringComparison.OrdinalIgnoreCase)))
            {
                return new FeedbackLanguagePair()
                {
                    Source = _languageDirection.SourceCultureName,
                    Target = _languageDirection.TargetCultureName
                };
            }

            // Otherwise the engine serves a different pair, so the baseline pair is reported, the
            // same pair used to build the fallback key in GetEngineId.
            var createLanguagePair = CreateLanguagePair();
            var baseLine=createLanguagePair.GetLanguageCloudLanguagePairWithBaseline(_apiContext.TranslationResourcesCache);
            return new FeedbackLanguagePair()
            {
                Source = baseLine.Source.CultureName,
                Target = baseLine.Target.CultureName
            };
        }
    }
}
