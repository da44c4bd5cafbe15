namespace Garletor.ApiClientSdk.StudioSubscription.Model
{
    using Newtonsoft.Json;

    /// <summary>
    /// Base for generic responses.
    /// </summary>
    public class GenericResponse
    {
        /// <summary>
        /// Gets or sets whether the request was a success or not.
        /// </summary>
        [JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Success { get; set; }
    }
}
