using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.TranslationMemory
{
    /// <summary>
    /// Translation units fetched by their ids, as a document of the content model.
    /// </summary>
    public class TranslationUnitResult
    {
        [JsonProperty("content", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Document Content { get; set; }
    }
}
