/*
 * Extends a fragment search result with where a subsegment match lies, as index and count pairs
 * over match, query and translation tokens, plus a match type, feature string and confidence.
 */
using Garletor.TmService.Sdk.Model.Search.Settings;

namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class RestSubsegmentFragmentSearchResult : RestFragmentSearchResult
    {
        /// <summary>
        /// Every index and count here is a short, so no value above 32767 can be held.
        /// </summary>
        public short MatchTokenIndex { get; set; }

        public short MatchTokenCount { get; set; }

        public short QueryTokenIndex { get; set; }

        public short QueryTokenCount { get; set; }

        public short TranslationTokenIndex { get; set; }

        public short TranslationTokenCount { get; set; }

        public RestSubsegmentMatchType MatchType { get; set; }

        public string TranslationFeatureString { get; set; }

        public float Confidence { get; set; }
    }
}
