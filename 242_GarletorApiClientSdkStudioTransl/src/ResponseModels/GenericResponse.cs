using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    /// <summary>
    /// generic response to be used when an API does not return any body just a status code
    /// </summary>
    public class GenericResponse
    {
        /// <summary>
        /// Success is a non-nullable bool, so a body without "success" leaves it false;
        /// NullValueHandling has no effect on a value type.
        /// </summary>
        [JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }
    }
}
