/*
 * Translates a batch of segments for one language pair. It sends their plain text to the pair's
 * mapped engine in a single array request and wraps each returned string as a machine translation
 * result. A single-segment lookup reuses the batch path with a one-item list. The provider
 * supplies the API client builder and the logger. The joinable task factory blocks on the
 * asynchronous service call, because these search overrides return their results synchronously.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.Translation;
using Garletor.ApiClientSdk.Translation.Model;
using Garletor.LanguagePlatform.Core;
using LanguagePair = Garletor.LanguagePlatform.Core.LanguagePair;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Threading;
using Microsoft.Extensions.Logging;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// One language pair of the cloud's machine translation: the segments' text goes to the pair's engine in one
    /// request, and each translation comes back as a machine translation result.
    /// </summary>
    public class BestMatchServiceLanguageDirection : AbstractMachineTranslationProviderLanguageDirection
    {
        private readonly BestMatchServiceTranslationProvider _provider;
        private readonly IJoinableTaskFactory _joinableTaskFactory;

        public BestMatchServiceLanguageDirection(BestMatchServiceTranslationProvider provider, LanguagePair languageDirection,
            string engineId, IJoinableTaskFactory joinableTaskFactory)
            : base(provider, languageDirection)
        {
            _provider = provider;
            EngineId = engineId;
            _joinableTaskFactory = joinableTaskFactory;
        }

        /// <summary>
        /// The engine that translates this pair.
        /// </summary>
        public string EngineId { get; }

        protected override SearchResults SearchSingleSegmentInternal(SearchSettings settings, Segment segment)
        {
            // The batch path returns one entry per input segment, so index 0 is the only entry. It
            // is null when the engine returned nothing for this segment.
            return SearchMultipleSegmentsInternal(settings, new[] { segment })[0];
        }

        protected override IList<SearchResults> SearchMultipleSegmentsInternal(SearchSettings settings, IList<Segment> segments)
        {
            var request = new ArrayTranslationRequest
            {
                From = LanguageDirection.SourceCultureName,
                To = LanguageDirection.TargetCultureName,
                TranslationEngineId = EngineId,
                InputFormat = ArrayTranslationRequestInputFormat.Plain,
                Texts = segments.Select(segment => segment.ToPlain()).ToList()
            };
            // A new translation service client is built from the provider's builder on every
            // search call.
            var translationService = _provider.ApiClientBuilder.BuildDefault<ITranslationService, TranslationService>();
            var response = _joinableTaskFactory.Run(() => translationService.LegacyArrayTranslation(request));
            // A null response or null translation list becomes an empty list. Every segment then
            // gets a null result instead of an exception.
            var translations = response?.Translations?.ToList() ?? new List<string>();
            _provider.Logger.LogDebug($"Machine translation by engine {EngineId}: {translations.Count} of {segments.Count} segments");

            // A segment the engine returns no translation for gets no result.
            return segments.Select((segment, i) =>
            {
                // Translations are matched to segments by position. For example, with 3 segments
                // and 2 returned strings, the segment at index 2 gets null, and so does any
                // segment whose returned string is null.
                if (i >= translations.Count || translations[i] == null)
                {
                    return null;
                }

                var translation = new Segment(LanguageDirection.TargetCulture);
                translation.Add(translations[i]);
                return CreateSearchResultFromTranslation(segment, translation);
            }).ToList();
        }
    }
}
