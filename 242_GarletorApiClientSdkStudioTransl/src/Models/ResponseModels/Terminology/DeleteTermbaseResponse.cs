/*
 * Reports whether a termbase deletion succeeded and carries a description of the deleted termbase.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology
{
    public class DeleteTermbaseResponse
    {
        public bool Success { get; set; }
        public DeletedTermbase DeletedTermbase { get; set; }
    }
}
