/*
 * Extends the base resource status with the TranslationResourceType of the resource being
 * reported.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class AppliedResourceStatus : BaseAppliedResourceStatus
    {
        public TranslationResourceType ResourceType { get; set; }
    }
}
