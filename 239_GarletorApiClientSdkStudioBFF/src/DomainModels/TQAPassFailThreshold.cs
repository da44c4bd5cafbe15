using Newtonsoft.Json;

namespace Garletor.StudioBackendForFrontend.Models.DomainModels
{
    /// <summary>
    /// The score below which an assessment passes, and what it is counted over.
    /// </summary>
    public class TQAPassFailThreshold
    {
        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double Value { get; set; }

        [JsonProperty("unit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Unit { get; set; }

        [JsonProperty("perWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int PerWords { get; set; }
    }
}
