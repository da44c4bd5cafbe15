using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Response that reports whether an operation succeeded
    /// </summary>
    public class GenericResponse
    {
        /// <summary>
        /// The response of the query
        /// </summary>
        [JsonProperty(PropertyName = "success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Success { get; set; }
    }
}
