using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// Words of the project still to be done and already done.
    /// </summary>
    public class WorkloadStatistic
    {
        [JsonProperty("totalWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int TotalWords { get; set; }

        [JsonProperty("completedWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double CompletedWords { get; set; }
    }
}
