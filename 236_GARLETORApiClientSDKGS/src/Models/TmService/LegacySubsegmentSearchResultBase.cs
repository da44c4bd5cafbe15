/*
 * Base for subsegment matches, giving a start index and token count in the match, in the query and
 * in the translation, plus a match type, a feature string and a float confidence. The index and
 * count fields are short, so their values must lie between -32768 and 32767.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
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
