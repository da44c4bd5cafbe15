using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// GenericResponse
    /// </summary>
    public class GenericResponse
    {
        /// <summary>
        /// Gets or Sets Success
        /// </summary>
        [JsonProperty("success", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Success { get; set; }
    }
}
