using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Response to a termbase creation request. TermbaseId is required, so a reply without a
    /// non-null "termbaseId" fails deserialization.
    /// </summary>
    public class CreateTermbaseResponse
    {
        /// <summary>
        /// Gets or sets the resource id.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty(PropertyName = "termbaseId", Required = Required.Always)]
        public string TermbaseId { get; set; }
    }
}
