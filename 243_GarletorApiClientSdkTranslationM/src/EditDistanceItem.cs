using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets EditDistanceItem
    /// </summary>
    public class EditDistanceItem
    {
        /// <summary>
        /// Gets or Sets Costs
        /// </summary>
        [JsonProperty("costs", NullValueHandling = NullValueHandling.Ignore)]
        public double Costs { get; set; }

        /// <summary>
        /// Gets or Sets MoveSourceTarget
        /// </summary>
        [JsonProperty("moveSourceTarget", NullValueHandling = NullValueHandling.Ignore)]
        public int MoveSourceTarget { get; set; }

        /// <summary>
        /// Gets or Sets MoveTargetSource
        /// </summary>
        [JsonProperty("moveTargetSource", NullValueHandling = NullValueHandling.Ignore)]
        public int MoveTargetSource { get; set; }

        /// <summary>
        /// Gets or Sets Operation
        /// </summary>
        [JsonProperty("operation", NullValueHandling = NullValueHandling.Ignore)]
        public string Operation { get; set; }

        /// <summary>
        /// Gets or Sets Resolution
        /// </summary>
        [JsonProperty("resolution", NullValueHandling = NullValueHandling.Ignore)]
        public string Resolution { get; set; }

        /// <summary>
        /// Gets or Sets Source
        /// </summary>
        [JsonProperty("source", NullValueHandling = NullValueHandling.Ignore)]
        public int Source { get; set; }

        /// <summary>
        /// Gets or Sets Target
        /// </summary>
        [JsonProperty("target", NullValueHandling = NullValueHandling.Ignore)]
        public int Target { get; set; }
    }
}
