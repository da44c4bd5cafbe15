/*
 * Describes a translation unit delete as returned by the service: an id, the parent translation
 * memory id, source and target text, a filter and a status string. Every property maps to a
 * camel-case JSON key and is skipped when null.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.TranslationMemory
{
    public class DeleteTusResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Parent translation memory id
        /// </summary>
        [JsonProperty("translationMemoryId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationMemoryId { get; set; }

        /// <summary>
        /// Translation unit source
        /// </summary>
        [JsonProperty("source", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Source { get; set; }

        /// <summary>
        /// Translation unit target
        /// </summary>
        [JsonProperty("target", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Target { get; set; }

        /// <summary>
        /// Filter settings attached to the delete, left out of written JSON when null.
        /// </summary>
        [JsonProperty("filter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TmFilterSettings Filter { get; set; }

        /// <summary>
        /// Status arrives as free text rather than an enum, so any value the service sends is kept
        /// as is.
        /// </summary>
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }
}
