/*
 * Identifies where a search result came from, by system and by resource. All properties use
 * DisallowNull, so a JSON null throws on read, and null CLR values are skipped on write.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// The system and resource a result comes from.
    /// </summary>
    public class OriginSystem
    {
        [JsonProperty("systemId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string SystemId { get; set; }

        [JsonProperty("resourceId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceId { get; set; }

        [JsonProperty("resourceName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceName { get; set; }

        [JsonProperty("systemName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string SystemName { get; set; }

        /// <summary>
        /// Nullable in C#, yet DisallowNull still rejects an explicit JSON null, so only an absent
        /// "type" key leaves it null.
        /// </summary>
        [JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public OriginSystemType? Type { get; set; }

        /// <summary>
        /// Not nullable, so an absent "resourceType" reads as the enum's zero value, and a value is
        /// always there to write.
        /// </summary>
        [JsonProperty("resourceType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ResourceType ResourceType { get; set; }
    }
}
