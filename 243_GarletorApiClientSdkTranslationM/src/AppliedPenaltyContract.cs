/*
 * Describes one penalty from a named filter, with its type and an integer malus, exposed as public
 * fields rather than properties.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class AppliedPenaltyContract
    {
        [JsonProperty("filterName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FilterName;

        /// <summary>
        /// Malus is a non-nullable int, so the null-ignore setting never drops it on write, and an
        /// absent value reads as zero.
        /// </summary>
        [JsonProperty("malus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Malus;

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type;
    }
}
