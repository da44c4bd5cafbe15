/*
 * Holds only the translation profile id; Definition adds settings and resources on top.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class BaseDefinition
    {
        public string TranslationProfileId { get; set; }
    }
}
