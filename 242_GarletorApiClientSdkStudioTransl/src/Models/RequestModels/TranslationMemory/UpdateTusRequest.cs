using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory
{
    /// <summary>
    /// Translation units of one translation memory to update by their ids, carried as a document
    /// of the content model.
    /// </summary>
    public class UpdateTusRequest
    {
        [JsonProperty("tmId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TmId { get; set; }

        [JsonProperty("content", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Document Content { get; set; }
    }
}
