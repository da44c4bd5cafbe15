using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Context content settings. Can be used to provide context for translating the main content.</summary>
    public class Context
    {
        /// <summary>Tagged content</summary>
        [JsonProperty("previous", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent Previous { get; set; }

        /// <summary>Tagged content</summary>
        [JsonProperty("following", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent Following { get; set; }
    }
}
