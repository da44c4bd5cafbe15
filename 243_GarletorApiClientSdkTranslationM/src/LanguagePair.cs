using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets LanguagePair
    /// </summary>
    public class LanguagePair
    {
        /// <summary>
        /// Gets or Sets Source
        /// </summary>
        [JsonProperty("source", Required = Required.Always)]
        public string Source { get; set; }

        /// <summary>
        /// Gets or Sets Target
        /// </summary>
        [JsonProperty("target", Required = Required.Always)]
        public string Target { get; set; }
    }
}
