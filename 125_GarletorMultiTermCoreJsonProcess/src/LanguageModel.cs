using Newtonsoft.Json;

namespace Garletor.MultiTerm.Core.JsonProcessor
{
    /// <summary>
    /// One language of a termbase definition.
    /// </summary>
    public class LanguageModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("isBidirectional")]
        public bool Bidirectional { get; set; }
    }
}
