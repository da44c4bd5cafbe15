/*
 * Declares the client contract for the studio translation service: field and language-processing
 * templates, machine translations, termbases and sharing tokens, translation, concordance search
 * and batch pre-translation, translation engines, memories and translation units, plus a group of
 * V2 calls. Most operations come in pairs, one without and one with a CancellationToken. The
 * sharing-token methods have only the token-less form, and the V2 methods instead take one
 * optional token. Methods returning a bare Task yield no payload.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels.TranslationService;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.TranslationMemory;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.StudioTranslationBFF
{
    public interface ITranslationBFFService
    {
        #region TranslationMemoryService
        /// <summary>
        /// Model in, string out; the second form adds only a CancellationToken, the pattern most
        /// pairs below follow.
        /// </summary>
        Task<string> CreateFieldTemplate(TmFieldTemplateRequest request);
        Task<string> CreateFieldTemplateAsync(TmFieldTemplateRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Takes no arguments and returns the collection type TmFieldTemplatesRequest.
        /// </summary>
        Task<TmFieldTemplatesRequest> GetFieldTemplates();
        Task<TmFieldTemplatesRequest> GetFieldTemplatesAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Identified by the templateId string; the returned Task carries no value.
        /// </summary>
        Task DeleteFieldTemplate(string templateId);
        Task DeleteFieldTemplateAsync(string templateId, CancellationToken cancellationToken);

        /// <summary>
        /// Accepts LanguageProcessingRulesModel, the same type GetLanguageProcessingRules returns,
        /// and yields a string.
        /// </summary>
        Task<string> CreateLanguageResourceTemplate(LanguageProcessingRulesModel request);
        Task<string> CreateLanguageResourceTemplateAsync(LanguageProcessingRulesModel request, CancellationToken cancellationToken);

        Task DeleteLanguageResourceTemplate(string templateId);
        Task DeleteLanguageResourceTemplateAsync(string templateId, CancellationToken cancellationToken);

        Task<LanguageProcessingRulesModel> GetLanguageProcessingRules(string templateId);
        Task<LanguageProcessingRulesModel> GetLanguageProcessingRulesAsync(string templateId, CancellationToken cancellationToken);

        /// <summary>
        /// The bool includeResources is the only input besides the token; the result is a
        /// LanguageProcessingRulesCollection rather than a List.
        /// </summary>
        Task<LanguageProcessingRulesCollection> GetAllLanguageProcessingRules(bool includeResources);
        Task<LanguageProcessingRulesCollection> GetAllLanguageProcessingRulesAsync(bool includeResources, CancellationToken cancellationToken);
        #endregion
        #region TranslationBFFService
        /// <summary>
        /// One source language, any number of target languages as strings, and a glossary flag; the
        /// result is a List of MachineTranslationResponseModel.
        /// </summary>
        Task<List<MachineTranslationResponseModel>> GetMachineTranslations(string sourceLanguage, IEnumerable<string> targetLanguages, bool includesGlossaries);
        Task<List<MachineTranslationResponseModel>> GetMachineTranslationsAsync(string sourceLanguage, IEnumerable<string> targetLanguages, bool includesGlossaries, CancellationToken cancellationToken);
        #endregion

        #region TerminologyService
        /// <summary>
        /// Requires a FileStream, not a plain Stream, plus the xdt file name, so the content must
        /// come from a file; ImportTermbaseContent by contrast accepts any Stream.
        /// </summary>
        Task<CreateTermbaseResponse> CreateTermbase(CreateTermbaseRequest createTermbaseRequest, FileStream xdtFileStream, string xdtFileName);
        Task<CreateTermbaseResponse> CreateTermbaseAsync(CreateTermbaseRequest createTermbaseRequest, FileStream xdtFileStream, string xdtFileName, CancellationToken cancellationToken);

        /// <summary>
        /// Unlike DeleteTm and DeleteFieldTemplate, this delete returns a response model.
        /// </summary>
        Task<DeleteTermbaseResponse> DeleteTermbase(string termbaseId);
        Task<DeleteTermbaseResponse> DeleteTermbaseAsync(string termbaseId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes a List of ids, so several termbases are requested in one call.
        /// </summary>
        Task<TermbasesDetailedResponse> GetDetailedTermbases(List<string> termbasesIds);
        Task<TermbasesDetailedResponse> GetDetailedTermbasesAsync(List<string> termbasesIds, CancellationToken cancellationToken);

        /// <summary>
        /// Needs the content Stream, the termbaseId and a file name; it returns ImportResponse, the
        /// same type GetTermbaseImportStatusAsync returns for a termbaseId and importId.
        /// </summary>
        Task<ImportResponse> ImportTermbaseContent(Stream termbaseContent, string termbaseId, string fileName);
        Task<ImportResponse> ImportTermbaseContentAsync(Stream termbaseContent, string termbaseId, string fileName, CancellationToken cancellationToken);

        /// <summary>
        /// Both overloads carry the Async suffix; the first has no token, the second adds one.
        /// </summary>
        Task<ImportResponse> GetTermbaseImportStatusAsync(string termbaseId, string importId);
        Task<ImportResponse> GetTermbaseImportStatusAsync(string termbaseId, string importId, CancellationToken cancellationToken);

        Task<TermbasesResponse> GetTermbases();
        Task<TermbasesResponse> GetTermbasesAsync(CancellationToken cancellationToken);

        /// <summary>
        /// The whole lookup is described by LookupTermsRequest.
        /// </summary>
        Task<LookupTermsResponse> LookupTerms(LookupTermsRequest lookupRequest);
        Task<LookupTermsResponse> LookupTermsAsync(LookupTermsRequest lookupRequest, CancellationToken cancellationToken);

        /// <summary>
        /// Activates a sharing token: the signed-in user may then use the resource it shares.
        /// </summary>
        Task<SharingActivationResponse> ActivateSharingToken(string token);

        /// <summary>
        /// The sharing tokens the signed-in user's account has made.
        /// </summary>
        Task<ListSharingTokensResponse> SharingTokens();

        /// <summary>
        /// Makes a sharing token for a resource of the account and returns the token.
        /// </summary>
        Task<string> GenerateSharingToken(GenerateSharingTokenRequest request);
        #endregion
        #region TranslationService
        /// <summary>
        /// Translate and ConcordanceSearch share TranslationRequestModel as input and
        /// TranslationResponseModel as output.
        /// </summary>
        Task<TranslationResponseModel> Translate(TranslationRequestModel request);
        Task<TranslationResponseModel> TranslateAsync(TranslationRequestModel request, CancellationToken cancellationToken);

        /// <summary>
        /// isTargetConcordanceSearch is a flag alongside the shared request model;
        /// ConcordanceSearchV2Async takes a similar flag, targetOnly, with the V2 request and
        /// response types.
        /// </summary>
        Task<TranslationResponseModel> ConcordanceSearch(TranslationRequestModel request, bool isTargetConcordanceSearch);
        Task<TranslationResponseModel> ConcordanceSearchAsync(TranslationRequestModel request, bool isTargetConcordanceSearch, CancellationToken cancellationToken);
        /// <summary>
        /// The token defaults, so the call needs only the request and the flag.
        /// </summary>
        Task<TranslationResponseV2> ConcordanceSearchV2Async(TranslationRequestV2 request, bool targetOnly, CancellationToken cancellationToken = default);

        /// <summary>
        /// Both overloads share the name BatchTaskPreTranslate; the token form has no Async suffix.
        /// </summary>
        Task<BatchTranslateResponse> BatchTaskPreTranslate(BatchTranslateRequest request);
        Task<BatchTranslateResponse> BatchTaskPreTranslate(BatchTranslateRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Looked up by a batchId string; the result type BatchTranslateResult differs from the
        /// BatchTranslateResponse returned by BatchTaskPreTranslate.
        /// </summary>
        Task<BatchTranslateResult> GetTranslatedSegmentBatch(string batchId);
        Task<BatchTranslateResult> GetTranslatedSegmentBatchAsync(string batchId, CancellationToken cancellationToken);

        /// <summary>
        /// Filters by source and target languages plus locationId, accessQuery and a List of
        /// permissions, all strings.
        /// </summary>
        Task<List<TranslationEngineResponseModel>> GetTranslationEngines(string sourceLanguage, List<string> targetLanguages, string locationId, string accessQuery, List<string> permissions);
        Task<List<TranslationEngineResponseModel>> GetTranslationEnginesAsync(string sourceLanguage, List<string> targetLanguages, string locationId, string accessQuery, List<string> permissions, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the details model for one engineId; GetLiteTranslationEngine returns the lite
        /// model for the same kind of id.
        /// </summary>
        Task<TranslationEngineDetailsResponseModel> GetTranslationEngineDetails(string engineId);
        Task<TranslationEngineDetailsResponseModel> GetTranslationEngineDetailsAsync(string engineId, CancellationToken cancellationToken);

        Task<TranslationEngineLiteResponseModel> GetLiteTranslationEngine(string engineId);
        Task<TranslationEngineLiteResponseModel> GetLiteTranslationEngineAsync(string engineId, CancellationToken cancellationToken);

        /// <summary>
        /// The lite listing takes only the languages, none of the location, access or permission
        /// arguments GetTranslationEngines takes.
        /// </summary>
        Task<List<TranslationEngineLiteResponseModel>> GetLiteTranslationEngines(string sourceLanguage, List<string> targetLanguages);
        Task<List<TranslationEngineLiteResponseModel>> GetLiteTranslationEnginesAsync(string sourceLanguage, List<string> targetLanguages, CancellationToken cancellationToken);

        /// <summary>
        /// Input and output are both TranslationProfileModel.
        /// </summary>
        Task<TranslationProfileModel> CreateTranslationEngine(TranslationProfileModel translationProfile);
        Task<TranslationProfileModel> CreateTranslationEngineAsync(TranslationProfileModel translationProfile, CancellationToken cancellationToken);

        /// <summary>
        /// Takes a translationProfileId and returns a GenericResponse instead of a bare Task.
        /// </summary>
        Task<GenericResponse> DeleteTranslationEngine(string translationProfileId);
        Task<GenericResponse> DeleteTranslationEngineAsync(string translationProfileId, CancellationToken cancellationToken);
        #endregion
        #region TranslationMemoryService
        #region TranslationMemories
        /// <summary>
        /// Same shape as CreateFieldTemplate: model in, string out.
        /// </summary>
        Task<string> CreateTm(TranslationMemoryModel request);
        Task<string> CreateTmAsync(TranslationMemoryModel request, CancellationToken cancellationToken);

        /// <summary>
        /// Like CreateTermbase, it needs a FileStream alongside the settings request.
        /// </summary>
        Task<TmImportSettingResponse> ImportTm(TmImportSettingsRequest tmImportSettingsRequest, FileStream fileStream);
        Task<TmImportSettingResponse> ImportTmAsync(TmImportSettingsRequest tmImportSettingsRequest, FileStream fileStream, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the plural TranslationMemoriesModel; GetTranslationMemory takes a tmId and
        /// returns the single TranslationMemoryModel that CreateTm accepts.
        /// </summary>
        Task<TranslationMemoriesModel> GetTranslationMemories();
        Task<TranslationMemoriesModel> GetTranslationMemoriesAsync(CancellationToken cancellationToken);

        Task<TranslationMemoryModel> GetTranslationMemory(string tmId);
        Task<TranslationMemoryModel> GetTranslationMemoryAsync(string tmId, CancellationToken cancellationToken);

        /// <summary>
        /// The returned Task carries no value.
        /// </summary>
        Task DeleteTm(string tmId);
        Task DeleteTmAsync(string tmId, CancellationToken cancellationToken);
        #endregion
        #region TranslationUnits
        /// <summary>
        /// Adding and updating go through one request type and one response type.
        /// </summary>
        Task<AddOrUpdateTUsResponse> AddOrUpdateTus(AddOrUpdateTUsRequest request);
        Task<AddOrUpdateTUsResponse> AddOrUpdateTusAsync(AddOrUpdateTUsRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Takes both a tuId and a DeleteTURequest body.
        /// </summary>
        Task DeleteTu(string tuId, DeleteTURequest request);
        Task DeleteTuAsync(string tuId, DeleteTURequest request, CancellationToken cancellationToken);

        /// <summary>
        /// filter defaults to null only on the token-less form; the token form must pass it
        /// explicitly, null included.
        /// </summary>
        Task<DeleteTusResponse> DeleteTus(string tmId, string source, string target, TmFilterSettings filter = null);
        Task<DeleteTusResponse> DeleteTusAsync(string tmId, string source, string target, TmFilterSettings filter, CancellationToken cancellationToken);

        /// <summary>
        /// Takes SearchTermsRequest and returns SearchTermsResponse.
        /// </summary>
        Task<SearchTermsResponse> SearchTerms(SearchTermsRequest request);
        Task<SearchTermsResponse> SearchTermsAsync(SearchTermsRequest request, CancellationToken cancellationToken);
        #endregion
        #endregion

        /// <summary>
        /// This and the V2 methods below each take one optional CancellationToken instead of being
        /// declared in pairs.
        /// </summary>
        Task<TranslationResponseV2> SuggestTranslationAsync(TranslationRequestV2 body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Request and response are the feedback models UpdateFeedbackRequest and
        /// UpdateFeedbackResponse.
        /// </summary>
        Task<UpdateFeedbackResponse> AddOrUpdateTusV2Async(UpdateFeedbackRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// UpdateTusRequest in, UpdateTusResponse out.
        /// </summary>
        Task<UpdateTusResponse> UpdateTusV2Async(UpdateTusRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Identifies units by a collection of int ids within a tmId and language pair, while
        /// DeleteTu uses a single string tuId.
        /// </summary>
        Task DeleteTusV2Async(string tmId, string sourceLanguage, string targetLanguage, ICollection<int> tuIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// Same arguments as DeleteTusV2Async, returning TranslationUnitResult.
        /// </summary>
        Task<TranslationUnitResult> GetTusV2Async(string tmId, string sourceLanguage, string targetLanguage, ICollection<int> tuIds, CancellationToken cancellationToken = default);
    }
}
