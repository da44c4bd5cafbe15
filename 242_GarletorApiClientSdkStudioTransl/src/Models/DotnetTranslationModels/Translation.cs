/*
 * A BaseTranslation extended with one OriginSystem property, Origin.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class Translation : BaseTranslation
    {
        public OriginSystem Origin { get; set; }
    }
}
