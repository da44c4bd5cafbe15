namespace Garletor.ApiClientSdk.Translation
{
    using Garletor.ApiClientSdk.Translation.Model;
    using System = global::System;

    /// <summary>
    /// Every operation comes as a pair of overloads, one without and one with a CancellationToken.
    /// Change both together so callers of either overload see the same contract. Every operation
    /// except GondolaClientRegistrationNotification completes with a typed response.
    /// </summary>
    public interface ITranslationService
    {
        /// <summary>
        /// Translate the input content using the translation providers in the specified client context.
        /// </summary>
        System.Threading.Tasks.Task<TranslationResponseV2> TranslateWithProviders(TranslationRequest body);

        /// <summary>
        /// Translate the input content using the translation providers in the specified client context.
        /// </summary>
        System.Threading.Tasks.Task<TranslationResponseV2> TranslateWithProviders(TranslationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Concordance search using the translation providers in the specified client context.
        /// </summary>
        System.Threading.Tasks.Task<TranslationResponseV2> ConcordanceWithProviders(TranslationRequest body);

        /// <summary>
        /// Concordance search using the translation providers in the specified client context.
        /// </summary>
        System.Threading.Tasks.Task<TranslationResponseV2> ConcordanceWithProviders(TranslationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Concordance search on the target content.
        /// </summary>
        System.Threading.Tasks.Task<TranslationResponseV2> TranslationsV2TargetConcordanceAsync(TranslationRequest body);

        /// <summary>
        /// Concordance search on the target content.
        /// </summary>
        System.Threading.Tasks.Task<TranslationResponseV2> TranslationsV2TargetConcordanceAsync(TranslationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Analyse the input content using the translation providers in the specified client context.
        /// </summary>
        /// <returns>An object of analysis result.</returns>
        System.Threading.Tasks.Task<AnalysisResponse> AnalyseWithProviders(TranslationRequest body);

        /// <summary>
        /// Analyse the input content using the translation providers in the specified client context.
        /// </summary>
        /// <returns>An object of analysis result.</returns>
        System.Threading.Tasks.Task<AnalysisResponse> AnalyseWithProviders(TranslationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Analyse the input content using the translation providers in the specified client context.
        /// </summary>
        /// <returns>An object of analysis result.</returns>
        System.Threading.Tasks.Task<AnalysisResponse> AnalyseWithProvidersV1(TranslationRequest body);

        /// <summary>
        /// Analyse the input content using the translation providers in the specified client context.
        /// </summary>
        /// <returns>An object of analysis result.</returns>
        System.Threading.Tasks.Task<AnalysisResponse> AnalyseWithProvidersV1(TranslationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Translate the input content using the translation providers in the specified client context. 
        /// </summary>
        /// <returns>Translation result.</returns>
        System.Threading.Tasks.Task<SingleTranslationResponse> TranslateWithProvidersV1(LegacyTranslationRequest body);

        /// <summary>
        /// Translate the input content using the translation providers in the specified client context. 
        /// </summary>
        /// <returns>Translation result.</returns>
        System.Threading.Tasks.Task<SingleTranslationResponse> TranslateWithProvidersV1(LegacyTranslationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Legacy endpoint for translating an array of segments.
        /// </summary>
        System.Threading.Tasks.Task<ArrayTranslationResponse> LegacySegmentTranslation(ArrayTranslationRequest body);

        /// <summary>
        /// Legacy endpoint for translating an array of segments.
        /// </summary>
        System.Threading.Tasks.Task<ArrayTranslationResponse> LegacySegmentTranslation(ArrayTranslationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Legacy endpoint for translating an array of segments.
        /// </summary>
        System.Threading.Tasks.Task<ArrayTranslationResponse> LegacyArrayTranslation(ArrayTranslationRequest body);

        /// <summary>
        /// Legacy endpoint for translating an array of segments.
        /// </summary>
        System.Threading.Tasks.Task<ArrayTranslationResponse> LegacyArrayTranslation(ArrayTranslationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Reports file-processing details for the step named by action, together with
        /// callbackToken. Properties left null in the body are omitted from the JSON rather than
        /// sent as null, so the payload carries only the fields that were set.
        /// </summary>
        System.Threading.Tasks.Task<GenericResponse> TranslationFlowCallback(string action, string callbackToken, UpdateFileDetailsRequest body);

        /// <summary>
        /// Takes the same arguments as the overload above, plus a token for cancelling the call.
        /// </summary>
        System.Threading.Tasks.Task<GenericResponse> TranslationFlowCallback(string action, string callbackToken, UpdateFileDetailsRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Needs only an account id, with no request body. The reply is a GenericResponse rather
        /// than a RegisterResponse.
        /// </summary>
        System.Threading.Tasks.Task<GenericResponse> GondolaClientRegistrationForAccount(string accountId);

        System.Threading.Tasks.Task<GenericResponse> GondolaClientRegistrationForAccount(string accountId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// The client id is passed beside the TranslationResult body rather than inside it.
        /// </summary>
        System.Threading.Tasks.Task<GenericResponse> GondolaTranslationResultNotification(TranslationResult body, string clientId);

        System.Threading.Tasks.Task<GenericResponse> GondolaTranslationResultNotification(TranslationResult body, string clientId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns a bare Task, so no response body is read back and completion is the only signal.
        /// It is keyed by refId, whereas the other notifications take clientId.
        /// </summary>
        System.Threading.Tasks.Task GondolaClientRegistrationNotification(RegisterResponse body, string refId);

        System.Threading.Tasks.Task GondolaClientRegistrationNotification(RegisterResponse body, string refId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Has the same shape as GondolaTranslationResultNotification, but carries a
        /// TranslationStatus instead of a TranslationResult.
        /// </summary>
        System.Threading.Tasks.Task<GenericResponse> GondolaTranslationStatusNotification(TranslationStatus body, string clientId);

        System.Threading.Tasks.Task<GenericResponse> GondolaTranslationStatusNotification(TranslationStatus body, string clientId, System.Threading.CancellationToken cancellationToken);
    }
}
