using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// One edit operation within an edit distance. Numeric fields default to 0 when absent.
    /// </summary>
    public class EditDistanceItem
    {
        /// <summary>
        /// Gets or set Costs.
        /// </summary>
        /// <value>Returns System.Double.</value>
        [JsonProperty(PropertyName = "costs", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double Costs { get; set; }

        /// <summary>
        /// Gets or set MoveSourceTarget.
        /// </summary>
        /// <value>Returns System.Int32.</value>
        [JsonProperty(PropertyName = "moveSourceTarget", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int MoveSourceTarget { get; set; }

        /// <summary>
        /// Gets or set MoveTargetSource.
        /// </summary>
        /// <value>Returns System.Int32.</value>
        [JsonProperty(PropertyName = "moveTargetSource", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int MoveTargetSource { get; set; }

        /// <summary>
        /// Gets or set Operation.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty(PropertyName = "operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Operation { get; set; }

        /// <summary>
        /// Gets or set Resolution.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty(PropertyName = "resolution", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Resolution { get; set; }

        /// <summary>
        /// Gets or set Source.
        /// </summary>
        /// <value>Returns System.Int32.</value>
        [JsonProperty(PropertyName = "source", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Source { get; set; }

        /// <summary>
        /// Gets or set Target.
        /// </summary>
        /// <value>Returns System.Int32.</value>
        [JsonProperty(PropertyName = "target", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Target { get; set; }
    }
}
