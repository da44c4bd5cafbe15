/*
 * Adds a resource type to BaseTranslationResource; both enums here serialize by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class TranslationResource : BaseTranslationResource
    {
        public TranslationResourceType Type { get; set; }
    }

    /// <summary>
    /// Written as "MT", "TM" or "LLM"; reordering members leaves the JSON unchanged, but renaming
    /// does not.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationResourceType
    {
        MT,
        TM,
        LLM
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationResourceStatus
    {
        Successful,
        Unsuccessful,
        Error
    }
}
