using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Search results penalty settings.</summary>
    public class Penalty
    {
        /// <summary>Amount of penalty points.</summary>
        [JsonProperty("malus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Malus { get; set; }

        /// <summary>Object type to which a penalty is assigned.</summary>
        [JsonProperty("penaltyType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PenaltyType? PenaltyType { get; set; }
    }
}
