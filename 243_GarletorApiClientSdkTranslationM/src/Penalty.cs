using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets Penalty
    /// </summary>
    public class Penalty
    {
        /// <summary>
        /// Gets or Sets Malus
        /// </summary>
        [JsonProperty("malus", NullValueHandling = NullValueHandling.Ignore)]
        public int? Malus { get; set; }

        /// <summary>
        /// Gets or Sets PenaltyType
        /// </summary>
        [JsonProperty("penaltyType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PenaltyType? PenaltyType { get; set; }
    }
}
