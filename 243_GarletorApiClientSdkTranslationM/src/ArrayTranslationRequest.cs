/*
 * Request body for the two legacy calls that translate a list of texts, with optional language
 * codes, a domain code, termbases, an engine id and a trust-score flag. Members left null are
 * dropped from the JSON, so the server sees only what the caller set, plus the input format, which
 * has a default.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class ArrayTranslationRequest
    {
        /// <summary>
        /// If this is left null, the flag is omitted rather than sent as false.
        /// </summary>
        [JsonProperty("computeTrustScore", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ComputeTrustScore { get; set; }

        [JsonProperty("domainCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DomainCode { get; set; }

        [JsonProperty("from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string From { get; set; }

        [JsonProperty("inputFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ArrayTranslationRequestInputFormat? InputFormat { get; set; } = ArrayTranslationRequestInputFormat.Plain;

        [JsonProperty("termbaseIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> TermbaseIds { get; set; }

        [JsonProperty("texts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Texts { get; set; }

        [JsonProperty("to", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string To { get; set; }

        [JsonProperty("translationEngineId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationEngineId { get; set; }
    }
}
