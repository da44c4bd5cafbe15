using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Penalty applied to a score. It uses public fields, not properties; Newtonsoft.Json maps
    /// these fields the same way.
    /// </summary>
    public class AppliedPenalty
    {
        /// <summary>
        /// Gets or set Filter name.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty(PropertyName = "filterName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string FilterName;

        /// <summary>
        /// Gets or set Malus.
        /// </summary>
        /// <value>Returns System.Int32.</value>
        [JsonProperty(PropertyName = "malus", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Malus;

        /// <summary>
        /// Gets or set type.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty(PropertyName = "type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Type;
    }
}
