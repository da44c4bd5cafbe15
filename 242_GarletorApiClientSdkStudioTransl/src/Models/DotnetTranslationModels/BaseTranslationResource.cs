/*
 * Identifies a resource by id and carries an integer Penalty for it.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class BaseTranslationResource
    {
        public string ResourceId { get; set; }

        public int Penalty { get; set; }
    }
}
