/*
 * Extends the translation search request with lowercase from and to keys. These are separate from
 * the inherited FromLanguage and ToLanguage, so both pairs appear in the JSON.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class SearchPaginatedTranslationsRequest : SearchTranslationsRequest
    {
        [JsonProperty(PropertyName = "from")]
        public string From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; }
    }
}
