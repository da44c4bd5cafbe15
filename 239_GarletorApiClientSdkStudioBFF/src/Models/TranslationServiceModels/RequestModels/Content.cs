using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Translation input content settings.</summary>
    public class Content
    {
        /// <summary>Defines the input object content.</summary>
        [JsonProperty("inputFormat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ContentInputFormat? InputFormat { get; set; }

        /// <summary>Collection of string values, which are JSON serialized objects.</summary>
        [JsonProperty("text", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Text { get; set; }
    }
}
