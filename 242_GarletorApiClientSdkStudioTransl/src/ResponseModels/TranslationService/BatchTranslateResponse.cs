/*
 * Holds the Guid identifying a batch translate operation.
 */
using System;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService
{
    public class BatchTranslateResponse
    {
        public Guid OperationId { get; set; }
    }
}
