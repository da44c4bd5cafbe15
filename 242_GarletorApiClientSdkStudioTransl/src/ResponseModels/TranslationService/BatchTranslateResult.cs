/*
 * Holds the Bcm Document content of a batch translate result.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService
{
    public class BatchTranslateResult
    {
        public Document Content { get; set; }
    }
}
