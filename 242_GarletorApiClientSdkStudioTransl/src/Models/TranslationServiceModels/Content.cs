using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// The content to translate: its input format and the texts (each one a JSON serialized object).
    /// </summary>
    public class Content
    {
        [JsonProperty("inputFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ContentInputFormat? InputFormat { get; set; }

        [JsonProperty("text", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Text { get; set; }
    }
}
