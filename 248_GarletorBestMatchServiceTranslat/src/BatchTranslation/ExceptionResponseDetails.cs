/*
 * Holds name, code and value strings, read from JSON keys of the same lowercase names through
 * Newtonsoft attributes.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public class ExceptionResponseDetails
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
