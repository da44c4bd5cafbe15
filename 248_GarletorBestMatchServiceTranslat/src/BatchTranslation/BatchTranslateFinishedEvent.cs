/*
 * Carries a completed batch response; BatchTranslateRequestHandler matches its OperationId against
 * the operation it started.
 */
namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public class BatchTranslateFinishedEvent
    {
        public BatchTranslateFinishedEvent(BatchTranslateResponseModel batchTranslateResponseModel)
        {
            BatchTranslateResponseModel = batchTranslateResponseModel;
        }
        public BatchTranslateResponseModel BatchTranslateResponseModel { get; }
    }
}
