/*
 * Adds token positions and counts for the match, query and translation to a search result,
 * together with a match type, feature string and confidence. The positions and counts are 16-bit
 * values, so none can exceed 32767.
 */
using Garletor.TmService.Sdk.Model.Search.Settings;

namespace Garletor.TmService.Sdk.Model.Search.Legacy
{
    public class LegacySubsegmentSearchResultBase : RestSearchResultBase
    {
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
