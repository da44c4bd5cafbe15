/*
 * Wraps a translation service behind blocking calls: each request goes to the injected service,
 * and the caller waits for its result. Any ApiClientException is logged as a warning and passed to
 * an error handler, and the caller gets null if that handler returns.
 */
namespace Garletor.BestMatchService.TranslationProvider
{
    using ApiClientSdk.StudioTranslationBFF;
    using Microsoft.Extensions.Logging;
    using BestMatchServiceStudioIntegration.Common;
    using ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
    using ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
    using ApiClientSdk.Core.Exceptions;

    internal class TranslationServiceClient : ITranslationServiceClient
    {
        // All methods in this class follow a very common pattern when calling resources service (they rely on ApiClientSdk).
        private readonly ITranslationBFFService _translationResourcesBFFService;
        private readonly ILogger<TranslationServiceClient> _logger;
        /// <summary>
        /// Created in the constructor rather than injected, so each client has its own handler.
        /// </summary>
        private readonly ApiClientErrorHandler _errorHandler;

        internal TranslationServiceClient(ITranslationBFFService translationResourcesBFFService, ILoggerFactory loggerFactory)
        {
            _translationResourcesBFFService = translationResourcesBFFService;
            _logger = loggerFactory.CreateLogger<TranslationServiceClient>();
            _errorHandler = new ApiClientErrorHandler();
        }

        public TranslationResponseModel Translate(TranslationRequestModel translationRequest)
        {
            try
            {
                // GetAwaiter().GetResult() blocks the calling thread and rethrows the service's
                // own exception rather than an AggregateException, so the catch below can match
                // it.
                return _translationResourcesBFFService.Translate(translationRequest).GetAwaiter().GetResult();
            }
            catch (ApiClientException e)
            {
                _logger.LogWarning($"{e}");
                _errorHandler.HandleError(e.ApiError);
            }

            // Reached only when the handler returns without throwing; other exception types are
            // not caught here.
            return null;
        }

        public TranslationResponseModel ConcordanceSearch(TranslationRequestModel translationRequest, bool isTargetConcordance)
        {
            try
            {
                // isTargetConcordance is forwarded unchanged, and the service acts on it.
                return _translationResourcesBFFService.ConcordanceSearch(translationRequest, isTargetConcordance).GetAwaiter().GetResult();
            }
            catch (ApiClientException e)
            {
                _logger.LogWarning($"{e}");
                _errorHandler.HandleError(e.ApiError);
            }

            return null;
        }
    }
}
