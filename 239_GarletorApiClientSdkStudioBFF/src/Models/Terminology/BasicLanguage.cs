using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
    /// <summary>
    /// A language of a termbase, by its code.
    /// </summary>
    public class BasicLanguage
    {
        [JsonProperty("code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
