using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestSubsegmentSearchResult : RestSearchResult
    {
        /// <summary>
        /// All token indexes and counts are short, so they only hold values up to 32767; a larger value
        /// does not fit on deserialisation.
        /// </summary>
        public short MatchTokenIndex { get; set; }

        public short MatchTokenCount { get; set; }

        public short QueryTokenIndex { get; set; }

        public short QueryTokenCount { get; set; }

        public short TranslationTokenIndex { get; set; }

        public short TranslationTokenCount { get; set; }

        public RestSubsegmentMatchType MatchType { get; set; }

        public string TranslationFeatureString { get; set; }

        /// <summary>
        /// Single-precision confidence of this subsegment match.
        /// </summary>
        public float Confidence { get; set; }
    }
}
