/*
 * Returns the new termbase id; Newtonsoft.Json throws if termbaseId is missing or null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    public class CreateTermbaseResponse
    {
        [JsonProperty("termbaseId", Required = Required.Always)]
        public string TermbaseId { get; set; }
    }
}
