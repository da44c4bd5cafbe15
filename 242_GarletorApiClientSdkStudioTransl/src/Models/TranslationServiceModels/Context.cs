using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// Content around the one to translate, given as context.
    /// </summary>
    public class Context
    {
        [JsonProperty("previous", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent Previous { get; set; }

        [JsonProperty("following", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent Following { get; set; }
    }
}
