/*
 * Identifies a system and a resource inside it, each by id and name, with a
 * TranslationResourceType and a separate free-form Type string.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class OriginSystem
    {
        public TranslationResourceType ResourceType { get; set; }

        public string SystemId { get; set; }

        public string SystemName { get; set; }

        public string ResourceId { get; set; }

        public string ResourceName { get; set; }

        public string Type { get; set; }
    }
}
