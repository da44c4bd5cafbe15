using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets Metadata
    /// </summary>
    public class Metadata
    {
        /// <summary>
        /// Gets or Sets TranslationHash
        /// </summary>
        [JsonProperty("translationHash", NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationHash { get; set; }
    }
}
