/*
 * Describes one extra cost line by name, type, position, unit cost, unit count and volume unit.
 * Every member is nullable and uses Ignore null handling, so unset members are left out of the
 * JSON, and both enums are written as their member names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// A cost added to a pricing model or a quote besides the per-word prices.
    /// </summary>
    public class AdditionalCost
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AdditionalCostType? Type { get; set; }

        [JsonProperty("index", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Index { get; set; }

        /// <summary>
        /// CostPerUnit and UnitCount are kept apart here; the code computes no total from them.
        /// </summary>
        [JsonProperty("costPerUnit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? CostPerUnit { get; set; }

        [JsonProperty("unitCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? UnitCount { get; set; }

        [JsonProperty("volumeUnitType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public UnitType? VolumeUnitType { get; set; }
    }
}
