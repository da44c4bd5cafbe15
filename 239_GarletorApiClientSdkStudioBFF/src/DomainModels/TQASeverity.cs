using Newtonsoft.Json;

namespace Garletor.StudioBackendForFrontend.Models.DomainModels
{
    /// <summary>
    /// A severity of a translation quality assessment profile, with its weight.
    /// </summary>
    public class TQASeverity
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("weight", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Weight { get; set; }
    }
}
