using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    /// <summary>
    /// Reports the outcome for one resource used in a translation. Although it sits in the Enums
    /// namespace, it is a class. StatusMessage is left out of the JSON when null, so a missing
    /// message reads back as null.
    /// </summary>
    public class AppliedResourcesStatus
    {
        /// <summary>
        /// The type of resource that was applied to the translation.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "resourceType")]
        public ResourceType ResourceType { get; set; }

        /// <summary>
        /// The status of the resource at the time of translation.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "status")]
        public Status Status { get; set; }

        /// <summary>
        /// An optional status message providing more information about the status, e.g. an error message when trying to use a deprecated translation memory.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "statusMessage")]
        public string StatusMessage { get; set; }
    }
}
