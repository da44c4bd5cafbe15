/*
 * Extra detail on a translation: an engine type string, an annotation Fragment, string metadata
 * and the subsegment results.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.Core.Bcm.BcmModel;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class TranslationInsights
    {
        public string EngineType { get; set; }
        public Fragment Annotation { get; set; }
        public Dictionary<string, string> Metadata { get; set; }
        public IEnumerable<SubsegmentSearchResults> SubsegmentSearchResults { get; set; }
    }

    /// <summary>
    /// TranslationScope travels by member name in JSON, so TMMT is written as "TMMT"; renaming a
    /// member changes the wire format.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationScope
    {
        TM,
        MT,
        MTOnly,
        TMMT,
        BM,
        ALL,
        Target,
        LingotekOnly,
        Complete
    }
}
