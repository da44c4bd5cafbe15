using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// LegacyTranslationRequest
    /// </summary>
    public class LegacyTranslationRequest
    {
        /// <summary>
        /// Gets or Sets Text
        /// </summary>
        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }

        /// <summary>
        /// Gets or Sets From
        /// </summary>
        [JsonProperty("from", NullValueHandling = NullValueHandling.Ignore)]
        public string From { get; set; }

        /// <summary>
        /// Gets or Sets To
        /// </summary>
        [JsonProperty("to", NullValueHandling = NullValueHandling.Ignore)]
        public string To { get; set; }

        /// <summary>
        /// Gets or Sets DomainCode
        /// </summary>
        [JsonProperty("domainCode", NullValueHandling = NullValueHandling.Ignore)]
        public string DomainCode { get; set; }

        /// <summary>
        /// Gets or Sets TermbaseIds
        /// </summary>
        [JsonProperty("termbaseIds", NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> TermbaseIds { get; set; }

        /// <summary>
        /// Gets or Sets ComputeTrustScore
        /// </summary>
        [JsonProperty("computeTrustScore", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ComputeTrustScore { get; set; }

        /// <summary>
        /// Gets or Sets TranslationEngineId
        /// </summary>
        [JsonProperty("translationEngineId", NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationEngineId { get; set; }

        /// <summary>
        /// Gets or Sets InputFormat
        /// </summary>
        [JsonProperty("inputFormat", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public LegacyTranslationRequestInputFormat? InputFormat { get; set; } = LegacyTranslationRequestInputFormat.Plain;
    }
}
