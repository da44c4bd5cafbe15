/*
 * Fetches the translated segment batch for the operation id set by BatchTranslateRequestHandler
 * and stores it in request.BatchTranslateResult for the response converter.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.ChainOfResponsability;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public class BatchTranslateResponseHandler : Handler<BatchTranslationData>
    {
        private readonly ITranslationBFFService _translationBFFService;

        public BatchTranslateResponseHandler(ITranslationBFFService translationBFFService)
        {
            _translationBFFService = translationBFFService;
        }

        public override void Handle(BatchTranslationData request)
        {
            // Without an operation id the fetch is skipped and BatchTranslateResult is not
            // assigned here; if it is still null, the response converter sets no search results.
            if (request.BatchOperationId != null)
            {
                //wait for the result fetching task to finish
                var wrappedTask = LegacyAsyncHelpers.WrapAsyncCode(() =>
                {
                    return _translationBFFService.GetTranslatedSegmentBatch(request.BatchOperationId);
                });

                request.BatchTranslateResult = wrappedTask;
            }

            // then call the next handler
            base.Handle(request);
        }
    }
}
