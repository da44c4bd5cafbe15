/*
 * Base settings shared by the single-text and array translation requests: language pair, input
 * format, domain code and termbase ids, all under camelCase keys.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class GenericTranslationRequest
    {
        [JsonProperty(PropertyName = "from")]
        public string From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; }

        [JsonProperty(PropertyName = "inputFormat")]
        public string InputFormat { get; set; }

        [JsonProperty(PropertyName = "domainCode")]
        public string DomainCode { get; set; }

        /// <summary>
        /// Untyped list, so ids of any JSON type are accepted.
        /// </summary>
        [JsonProperty(PropertyName = "termbaseIds")]
        public IList TermbaseIds { get; set; }
    }
}
