using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// FpsError
    /// </summary>
    public class FpsError
    {
        /// <summary>
        /// Gets or Sets DESCRIPTION
        /// </summary>
        [JsonProperty("DESCRIPTION", NullValueHandling = NullValueHandling.Ignore)]
        public string DESCRIPTION { get; set; }

        /// <summary>
        /// Gets or Sets ERRID
        /// </summary>
        [JsonProperty("ERR_ID", NullValueHandling = NullValueHandling.Ignore)]
        public string ERR_ID { get; set; }
    }
}
