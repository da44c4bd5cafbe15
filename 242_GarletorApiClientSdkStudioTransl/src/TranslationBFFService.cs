using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.StudioTranslationBFF.Helpers;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.TranslationMemory;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;

namespace Garletor.ApiClientSdk.StudioTranslationBFF
{
    /// <summary>
    /// Technical note, the current implementation does not conform to the chosen company standard .Net class naming convention
    /// as the class inherits from the IDisposable interface. The company standard naming convention appends the suffix Client,
    /// however since this interface inherits from IDisposable it is not appropriate to indicate this in the naming.
    /// </summary>
    public class TranslationBFFService : ClientBase, ITranslationBFFService
    {
        /// <summary>
        /// Upserts the given TU via the translation-units endpoint synchronously
        /// </summary>
        /// <param name="request">AddOrUpdateTUsRequest instance containing the translation data to upsert.</param>
        /// <returns>AddOrUpdateTUsResponse.</returns>
        public Task<AddOrUpdateTUsResponse> AddOrUpdateTus(AddOrUpdateTUsRequest request)
        {
            return AddOrUpdateTusAsync(request, CancellationToken.None);
        }

        /// <summary>
        /// Upserts the given TU via the translation-units endpoint asynchronously
        /// </summary>
        /// <param name="request">AddOrUpdateTUsRequest instance containing the translation data to upsert.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>AddOrUpdateTUsResponse.</returns>
        public async Task<AddOrUpdateTUsResponse> AddOrUpdateTusAsync(AddOrUpdateTUsRequest request, CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/translation-units";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Put, request, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<AddOrUpdateTUsResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Get a concordance search result from the translation service efficiently in batch, synchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="isTargetConcordanceSearch"></param>
        /// <returns>TranslationResponseModel.</returns>
        public Task<TranslationResponseModel> ConcordanceSearch(Models.RequestModels.TranslationService.TranslationRequestModel request, bool isTargetConcordanceSearch)
        {
            return ConcordanceSearchAsync(request, isTargetConcordanceSearch, CancellationToken.None);
        }

        /// <summary>
        /// Get a concordance search result from the translation service efficiently in batch.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="isTargetConcordanceSearch"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>TranslationResponseModel.</returns>
        public async Task<TranslationResponseModel> ConcordanceSearchAsync(Models.RequestModels.TranslationService.TranslationRequestModel request, bool isTargetConcordanceSearch, CancellationToken cancellationToken)
        {
            var targetConcordance = "studio-translationbff/v1/translation/target-concordance";
            var sourceConcordance = "studio-translationbff/v1/translation/concordance";
            var url = isTargetConcordanceSearch ? targetConcordance : sourceConcordance;
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(url, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationResponseModel>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Concordance search V2 async.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="targetOnly">The target Only.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="TranslationResponseV2"/>.</returns>
        public async Task<TranslationResponseV2> ConcordanceSearchV2Async(Models.RequestModels.TranslationService.TranslationRequestV2 request, bool targetOnly, CancellationToken cancellationToken = default)
        {
            const string additionalPath = "studio-translationbff/v2/translation/concordance";
            var queryParameters = new Dictionary<string, object> { { "targetOnly", targetOnly } };
            var url = UrlBuilder.BuildWithParameters($"{additionalPath}", queryParameters);
            using (HttpResponseMessage httpResponseMessage = await RestClient.SendRequestAsync(url, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationResponseV2>(await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }


        /// <summary>
        /// Get a translation suggestion from the translation service efficiently in batch, synchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>BatchTranslateResponse.</returns>
        public Task<BatchTranslateResponse> BatchTaskPreTranslate(RequestModels.TranslationService.BatchTranslateRequest request)
        {
            return BatchTaskPreTranslate(request, CancellationToken.None);
        }

        /// <summary>
        /// Get a translation suggestion from the translation service efficiently in batch.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>BatchTranslateResponse.</returns>
        public async Task<BatchTranslateResponse> BatchTaskPreTranslate(RequestModels.TranslationService.BatchTranslateRequest request, CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/translation/batch-translate";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<BatchTranslateResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Retrieves the pre-translated segments related to the language pair.
        /// </summary>
        /// <param name="batchId">The id of the batch in the format of string.</param>
        /// <returns>BatchTranslateResult.</returns>
        /// <exception cref="System.Net.Http.HttpRequestException">The request returned an invalid response, check the status code for more information</exception>
        public Task<BatchTranslateResult> GetTranslatedSegmentBatch(string batchId)
        {
            return GetTranslatedSegmentBatchAsync(batchId, CancellationToken.None);
        }

        /// <summary>
        /// Retrieves the pre-translated segments related to the language pair.
        /// </summary>
        /// <param name="batchId">The id of the batch in the format of string.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>BatchTranslateResult.</returns>
        /// <exception cref="System.Net.Http.HttpRequestException">The request returned an invalid response, check the status code for more information</exception>
        public async Task<BatchTranslateResult> GetTranslatedSegmentBatchAsync(string batchId, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation/batch-translate/{batchId}";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<BatchTranslateResult>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Create field templates synchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>String.</returns>
        public Task<string> CreateFieldTemplate(TmFieldTemplateRequest request)
        {
            return CreateFieldTemplateAsync(request, CancellationToken.None);
        }

        /// <summary>
        /// Create field templates asynchronously.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>String.</returns>
        public async Task<string> CreateFieldTemplateAsync(TmFieldTemplateRequest request, CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/field-templates";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                return await s.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create language resource templates synchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>String.</returns>
        public Task<string> CreateLanguageResourceTemplate(LanguageProcessingRulesModel request)
        {
            return CreateLanguageResourceTemplateAsync(request, CancellationToken.None);
        }

        /// <summary>
        /// Create language resource templates asynchronously.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>String.</returns>
        public async Task<string> CreateLanguageResourceTemplateAsync(LanguageProcessingRulesModel request, CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/language-resource-templates";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                return await s.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates a termbase of the provided name, fields, languages.
        /// </summary>
        /// <param name="createTermbaseRequest">Termbase creation parameters. Uses <see cref="RequestModels.CreateTermbaseRequest"/></param>
        /// <param name="xdtFileStream">Stream of the .XDT file</param>
        /// <param name="xdtFileName">.XDT filename</param>
        /// <returns>If termbase creation is successful, a filled <see cref="CreateTermbaseResponse"/> is returned.</returns>
        public Task<CreateTermbaseResponse> CreateTermbase(
            CreateTermbaseRequest createTermbaseRequest,
            FileStream xdtFileStream,
            string xdtFileName
        )
        {
            return CreateTermbaseAsync(createTermbaseRequest, xdtFileStream, xdtFileName, CancellationToken.None);
        }

        /// <summary>
        /// Creates a termbase of the provided name, fields, languages.
        /// </summary>
        /// <param name="createTermbaseRequest">Termbase creation parameters. Uses <see cref="RequestModels.CreateTermbaseRequest"/></param>
        /// <param name="xdtFileStream">Stream of the .XDT file</param>
        /// <param name="xdtFileName">.XDT filename</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>If termbase creation is successful, a filled <see cref="CreateTermbaseResponse"/> is returned.</returns>
        public async Task<CreateTermbaseResponse> CreateTermbaseAsync(
            CreateTermbaseRequest createTermbaseRequest,
            FileStream xdtFileStream,
            string xdtFileName,
            CancellationToken cancellationToken
        )
        {
            var additionalPath = $"studio-translationbff/v1/terminology/termbases";

            using (var content = new MultipartFormDataContent($"---{Guid.NewGuid()}---"))
            {
                using (var fileContent = new StreamContent(xdtFileStream))
                {
                    fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("multipart/form-data");
                    content.Add(new JsonContent<CreateTermbaseRequest>(createTermbaseRequest), "request");
                    content.Add(fileContent, "File", xdtFileName);

                    using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, content, cancellationToken).ConfigureAwait(false))
                    {
                        return JsonWrapper.TryDeserializeObject<CreateTermbaseResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
                    }
                }
            }
        }

        /// <summary>
        /// Create the tm synchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>String.</returns>
        public Task<string> CreateTm(TranslationMemoryModel request)
        {
            return CreateTmAsync(request, CancellationToken.None);
        }

        /// <summary>
        /// Create the tm asynchronously.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>String.</returns>
        public async Task<string> CreateTmAsync(TranslationMemoryModel request, CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/translation-memories";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                return await s.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates a Translation Asset
        /// </summary>
        /// <param name="translationProfile">
        /// </param>
        /// <returns>TranslationProfileModel.</returns>
        public Task<TranslationProfileModel> CreateTranslationEngine(TranslationProfileModel translationProfile)
        {
            return CreateTranslationEngineAsync(translationProfile, CancellationToken.None);
        }

        /// <summary>
        /// Creates a Translation Profile
        /// </summary>
        /// <param name="translationProfile">
        /// </param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>TranslationProfileModel.</returns>
        public async Task<TranslationProfileModel> CreateTranslationEngineAsync(TranslationProfileModel translationProfile, CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/translation-engines";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, translationProfile, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationProfileModel>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Deletes field template with the templateId synchronous method.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        public async Task DeleteFieldTemplate(string templateId)
        {
            await DeleteFieldTemplateAsync(templateId, CancellationToken.None);
        }

        /// <summary>
        /// Deletes field templates with the template id async method.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        public async Task DeleteFieldTemplateAsync(string templateId, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/field-templates/{templateId}";

            using (await RestClient.SendRequestAsync(additionalPath, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false)) { }
        }

        /// <summary>
        /// Delete language resource templates synchronous.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns>Task.</returns>
        public async Task DeleteLanguageResourceTemplate(string templateId)
        {
            await DeleteLanguageResourceTemplateAsync(templateId, CancellationToken.None);
        }

        /// <summary>
        /// Delete language resource templates asynchronously.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>System.Threading.Tasks.Task.</returns>
        public async Task DeleteLanguageResourceTemplateAsync(string templateId, CancellationToken cancellationToken)
        {
            var additionalPath =
                $"studio-translationbff/v1/language-resource-templates/{templateId}";

            using (await RestClient.SendRequestAsync(additionalPath, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false)) { }
        }

        /// <summary>
        /// Deletes a termbase
        /// </summary>
        /// <returns><see cref="DeleteTermbaseResponse"/>If termbase deletion is successful</returns>
        public Task<DeleteTermbaseResponse> DeleteTermbase(string termbaseId)
        {
            return DeleteTermbaseAsync(termbaseId, CancellationToken.None);
        }

        /// <summary>
        /// Deletes a termbase
        /// </summary>
        /// <returns><see cref="DeleteTermbaseResponse"/>If termbase deletion is successful</returns>
        public async Task<DeleteTermbaseResponse> DeleteTermbaseAsync(string termbaseId, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/terminology/termbases/{termbaseId}";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<DeleteTermbaseResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Deletes the tm synchronous.
        /// </summary>
        /// <param name="tmId">The tm id.</param>
        /// <returns>Task.</returns>
        public Task DeleteTm(string tmId)
        {
            return DeleteTmAsync(tmId, CancellationToken.None);
        }

        /// <summary>
        /// Deletes the tm asynchronous.
        /// </summary>
        /// <param name="tmId">The tm id.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>Task.</returns>
        public async Task DeleteTmAsync(string tmId, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation-memories/{tmId}";

            await RestClient.SendRequestAsync(additionalPath, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes resource.
        /// </summary>
        /// <param name="translationProfileId">The translation profile id.</param>
        /// <returns>GenericResponse.</returns>
        public Task<GenericResponse> DeleteTranslationEngine(string translationProfileId)
        {
            return DeleteTranslationEngineAsync(translationProfileId, CancellationToken.None);
        }

        /// <summary>
        /// Deletes resource.
        /// </summary>
        /// <param name="translationProfileId">The translation profile id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>GenericResponse.</returns>
        public async Task<GenericResponse> DeleteTranslationEngineAsync(string translationProfileId, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation-engines/{translationProfileId}";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<GenericResponse>(
                    await s.Content.ReadAsStringAsync().ConfigureAwait(false)
                );
            }
        }


        /// <summary>
        /// Deletes a translation unit
        /// </summary>
        /// <param name="tuId"></param>
        /// <param name="request"></param>
        /// <returns>A task</returns>
        public Task DeleteTu(string tuId, DeleteTURequest request)
        {
            return DeleteTuAsync(tuId, request, CancellationToken.None);
        }

        /// <summary>
        /// Deletes a translation unit
        /// </summary>
        /// <param name="tuId"></param>
        /// <param name="request"></param>
        /// <returns>A task</returns>
        public async Task DeleteTuAsync(string tuId, DeleteTURequest request, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation-units/{tuId}";

            using (await RestClient.SendRequestAsync(additionalPath, HttpMethod.Delete, request, cancellationToken).ConfigureAwait(false)) { }
        }

        /// <summary>
        /// Deletes TUs from doc.
        /// </summary>
        /// <param name="tmId">tm id.</param>
        /// <param name="source">source.</param>
        /// <param name="target">target.</param>
        /// <param name="filter">An optional contextual filter.</param>
        /// <returns>Task.</returns>
        public Task<DeleteTusResponse> DeleteTus(
            string tmId,
            string source,
            string target,
            TmFilterSettings filter = null)
        {
            return DeleteTusAsync(tmId, source, target, filter, CancellationToken.None);
        }

        /// <summary>
        /// Deletes TUs from doc.
        /// </summary>
        /// <param name="tmId">tm id.</param>
        /// <param name="source">source.</param>
        /// <param name="target">target.</param>
        /// <param name="filter">
        /// An optional contextual filter.
        /// </param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>Task.</returns>
        public async Task<DeleteTusResponse> DeleteTusAsync(
            string tmId,
            string source,
            string target,
            TmFilterSettings filter,
            CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/translation-units";
            var queryParameters = new Dictionary<string, object>
            {
                { "tmId", tmId },
                { "source", source },
                { "target", target }
            };
            var url = UrlBuilder.BuildWithParameters(additionalPath, queryParameters);
            object fil = filter ?? new object();
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(url, HttpMethod.Delete, fil, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<DeleteTusResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Get all resources synchronously.
        /// </summary>
        /// <param name="includeResources">include resources</param>
        /// <returns>A task that represents the get all resources operation.</returns>
        public Task<LanguageProcessingRulesCollection> GetAllLanguageProcessingRules(bool includeResources)
        {
            return GetAllLanguageProcessingRulesAsync(includeResources, CancellationToken.None);
        }

        /// <summary>
        /// Get all resources asynchronously.
        /// </summary>
        /// <param name="includeResources">include resources</param>
        /// <param name="cancellationToken"></param>
        /// <returns>A task that represents the get all resources operation.</returns>
        public async Task<LanguageProcessingRulesCollection> GetAllLanguageProcessingRulesAsync(bool includeResources,
            CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/language-resource-templates?includeResources={includeResources}";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<LanguageProcessingRulesCollection>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Retrieves a detailed list of termbases per the input Ids
        /// </summary>
        /// <param name="termbasesIds">List of termbase ids.</param>
        /// <returns>A TermbasesResponseDetailed which contains a detailed list of termbases and total number</returns>
        public Task<TermbasesDetailedResponse> GetDetailedTermbases(List<string> termbasesIds)
        {
            return GetDetailedTermbasesAsync(termbasesIds, CancellationToken.None);
        }

        /// <summary>
        /// Retrieves a detailed list of termbases per the input Ids
        /// </summary>
        /// <param name="termbasesIds">List of termbase ids.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A TermbasesResponseDetailed which contains a detailed list of termbases and total number</returns>
        public async Task<TermbasesDetailedResponse> GetDetailedTermbasesAsync(List<string> termbasesIds, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/terminology/termbases/detailed";
            var queryParameters = new Dictionary<string, object>
            {
                { "termbasesIds", termbasesIds == null ? string.Empty : string.Join("&termbasesIds=", termbasesIds) }
            };

            var url = UrlBuilder.BuildWithParameters(additionalPath, queryParameters);

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TermbasesDetailedResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Get field templates synchronous.
        /// </summary>
        /// <returns>TmFieldTemplatesRequest.</returns>
        public Task<TmFieldTemplatesRequest> GetFieldTemplates()
        {
            return GetFieldTemplatesAsync(CancellationToken.None);
        }

        /// <summary>
        /// Get field templates asynchronously.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>TmFieldTemplatesRequest.</returns>
        public async Task<TmFieldTemplatesRequest> GetFieldTemplatesAsync(CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/field-templates";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TmFieldTemplatesRequest>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Retrieves existing LanguageProcessingRulesModel
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Task<LanguageProcessingRulesModel> GetLanguageProcessingRules(string templateId)
        {
            return GetLanguageProcessingRulesAsync(templateId, CancellationToken.None);
        }

        /// <summary>
        /// Retrieves existing LanguageProcessingRulesModel
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="cancellationToken">A cancellation token</param>
        /// <returns></returns>
        public async Task<LanguageProcessingRulesModel> GetLanguageProcessingRulesAsync(string templateId,
            CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/language-resource-templates/{templateId}";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<LanguageProcessingRulesModel>(
                    await s.Content.ReadAsStringAsync().ConfigureAwait(false)
                );
            }
        }

        public Task<TranslationEngineDetailsResponseModel> GetTranslationEngineDetails(string engineId)
        {
            return GetTranslationEngineDetailsAsync(engineId, CancellationToken.None);
        }

        public async Task<TranslationEngineDetailsResponseModel> GetTranslationEngineDetailsAsync(string engineId, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation-engines/{engineId}/details";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationEngineDetailsResponseModel>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        public Task<TranslationEngineLiteResponseModel> GetLiteTranslationEngine(string engineId)
        {
            return GetLiteTranslationEngineAsync(engineId, CancellationToken.None);
        }

        public async Task<TranslationEngineLiteResponseModel> GetLiteTranslationEngineAsync(string engineId, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation-engines/{engineId}";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationEngineLiteResponseModel>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Gets available lite translation engines 
        /// </summary>
        /// <returns>A list of TranslationEngineLiteResponseModel.</returns>
        public Task<List<TranslationEngineLiteResponseModel>> GetLiteTranslationEngines(string sourceLanguage, List<string> targetLanguages)
        {
            return GetLiteTranslationEnginesAsync(sourceLanguage, targetLanguages, CancellationToken.None);
        }

        /// <summary>
        /// Gets available lite translation engines 
        /// </summary>
        /// <param name="sourceLanguage"></param>
        /// <param name="targetLanguages"></param>
        /// <param name="cancellationToken">A cancellation token</param>
        /// <returns>A list of TranslationEngineLiteResponseModel.</returns>
        public async Task<List<TranslationEngineLiteResponseModel>> GetLiteTranslationEnginesAsync(string sourceLanguage, List<string> targetLanguages, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation-engines/";
            var queryParameters = new Dictionary<string, object>
            {
                { "sourceLanguage", sourceLanguage ?? string.Empty },
                { "targetLanguages", targetLanguages == null ? string.Empty : string.Join("&targetLanguages=", targetLanguages) }
            };

            var url = UrlBuilder.BuildWithParameters(additionalPath, queryParameters);
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<List<TranslationEngineLiteResponseModel>>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        public Task<List<MachineTranslationResponseModel>> GetMachineTranslations(string sourceLanguage, IEnumerable<string> targetLanguages, bool includesGlossaries)
        {
            return GetMachineTranslationsAsync(sourceLanguage, targetLanguages, includesGlossaries, CancellationToken.None);
        }

        public async Task<List<MachineTranslationResponseModel>> GetMachineTranslationsAsync(string sourceLanguage, IEnumerable<string> targetLanguages, bool includesGlossaries, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/machine-translations";
            var queryParameters = new Dictionary<string, object>
            {
                { "sourceLanguage", sourceLanguage ?? string.Empty },
                { "targetLanguages", targetLanguages == null ? string.Empty : string.Join("&targetLanguages=", targetLanguages) },
                { "includesGlossaries", includesGlossaries }
            };

            var url = UrlBuilder.BuildWithParameters(additionalPath, queryParameters);
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<List<MachineTranslationResponseModel>>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Calls the Termbase controller on the BFF in order to retrieve the status of the import operation.
        /// </summary>
        /// <param name="termbaseId">Termbase Id</param>
        /// <param name="importId">Import Id</param>
        /// <returns>An ImportResponse object containing information about the import status.</returns>
        public Task<ImportResponse> GetTermbaseImportStatusAsync(string termbaseId, string importId)
        {
            return GetTermbaseImportStatusAsync(termbaseId, importId, CancellationToken.None);
        }

        /// <summary>
        /// Calls the Termbase controller on the BFF in order to retrieve the status of the import operation.
        /// </summary>
        /// <param name="termbaseId">Termbase Id</param>
        /// <param name="importId">Import Id</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>An ImportResponse object containing information about the import status.</returns>
        public async Task<ImportResponse> GetTermbaseImportStatusAsync(string termbaseId, string importId, CancellationToken cancellationToken)
        {
            var additionalPath =
                $"studio-translationbff/v1/terminology/termbases/{termbaseId}/imports/{importId}";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<ImportResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Retreives a list of Termbases with their details
        /// </summary>
        /// <returns>A collection containing termbase details.</returns>
        public Task<TermbasesResponse> GetTermbases()
        {
            return GetTermbasesAsync(CancellationToken.None);
        }


        /// <summary>
        /// Retreives a list of Termbases with their details
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A collection containing termbase details.</returns>
        public async Task<TermbasesResponse> GetTermbasesAsync(CancellationToken cancellationToken)
        {
            var additionalPath =
                $"studio-translationbff/v1/terminology/termbases/";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TermbasesResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
        }

        /// <summary>
        /// Gets available translation engines
        /// </summary>
        /// <param name="sourceLanguage"></param>
        /// <param name="targetLanguages"></param>
        /// <param name="locationId"></param>
        /// <param name="accessQuery"></param>
        /// <param name="permissions"></param>
        /// <returns> An list of TranslationEngineResponseModels </returns>
        public Task<List<TranslationEngineResponseModel>> GetTranslationEngines(string sourceLanguage,
            List<string> targetLanguages, string locationId, string accessQuery, List<string> permissions)
        {
            return GetTranslationEnginesAsync(sourceLanguage, targetLanguages, locationId, accessQuery, permissions, CancellationToken.None);
        }

        /// <summary>
        /// Gets available translation engines
        /// </summary>
        /// <param name="sourceLanguage"></param>
        /// <param name="targetLanguages"></param>
        /// <param name="locationId"></param>
        /// <param name="accessQuery"></param>
        /// <param name="permissions"></param>
        /// <param name="cancellationToken">A cancellation token</param>
        /// <returns> An list of TranslationEngineResponseModels </returns>
        public async Task<List<TranslationEngineResponseModel>> GetTranslationEnginesAsync(string sourceLanguage,
            List<string> targetLanguages, string locationId, string accessQuery, List<string> permissions, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation-engines/details";
            var queryParameters = new Dictionary<string, object>
            {
                { "sourceLanguage", sourceLanguage ?? string.Empty},
                { "locationId", locationId ?? string.Empty},
                { "accessQuery", accessQuery ?? string.Empty},
                { "targetLanguages", targetLanguages == null ? string.Empty : string.Join("&targetLanguages=", targetLanguages) },
                { "permissions", permissions == null ? string.Empty : string.Join("&permissions=", permissions) }
            };

            var url = UrlBuilder.BuildWithParameters(additionalPath, queryParameters);
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<List<TranslationEngineResponseModel>>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Get tms synchronous.
        /// </summary>
        /// <returns>TranslationMemoriesModel.</returns>
        public Task<TranslationMemoriesModel> GetTranslationMemories()
        {
            return GetTranslationMemoriesAsync(CancellationToken.None);
        }

        /// <summary>
        /// Get tms async.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>TranslationMemoriesModel.</returns>
        public async Task<TranslationMemoriesModel> GetTranslationMemoriesAsync(CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/translation-memories/";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationMemoriesModel>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Gets the translation memory.
        /// </summary>
        /// <param name="tmId">The Tm id.</param>
        /// <returns>The <see cref="TranslationMemoryModel"/>.</returns>
        public Task<TranslationMemoryModel> GetTranslationMemory(string tmId)
        {
            return GetTranslationMemoryAsync(tmId, CancellationToken.None);
        }

        /// <summary>
        /// Gets the translation memory.
        /// </summary>
        /// <param name="tmId">The tm id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="TranslationMemoryModel"/>.</returns>
        public async Task<TranslationMemoryModel> GetTranslationMemoryAsync(string tmId, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/translation-memories/{tmId}";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationMemoryModel>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Upload the termbase content synchronous.
        /// </summary>
        /// <param name="termbaseContent">Termbase content to upload.</param>
        /// <param name="termbaseId">Id of the termbase.</param>
        /// <param name="fileName">Filename for the termbase content.</param>
        /// <returns></returns>
        public Task<ImportResponse> ImportTermbaseContent(
            Stream termbaseContent,
            string termbaseId,
            string fileName
        )
        {
            return ImportTermbaseContentAsync(termbaseContent, termbaseId, fileName, CancellationToken.None);
        }

        /// <summary>
        /// Upload the termbase content asynchronously.
        /// </summary>
        /// <param name="termbaseContent">Termbase content to upload.</param>
        /// <param name="termbaseId">Id of the termbase.</param>
        /// <param name="fileName">Filename for the termbase content.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns></returns>
        public async Task<ImportResponse> ImportTermbaseContentAsync(
            Stream termbaseContent,
            string termbaseId,
            string fileName,
            CancellationToken cancellationToken
        )
        {
            var additionalPath = $"studio-translationbff/v1/terminology/termbases/import";
            var formDataBoundary = $"----{"FormBoundary"}{Guid.NewGuid()}";

            using (var content = new MultipartFormDataContent(formDataBoundary))
            {
                using (var streamContent = new StreamContent(termbaseContent))
                {
                    streamContent.Headers.ContentType = new MediaTypeHeaderValue("multipart/form-data");
                    content.Add(streamContent, "file", fileName);
                    content.Headers.Add("TermbaseId", termbaseId);

                    using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, content, cancellationToken).ConfigureAwait(false))
                    {
                        return JsonWrapper.TryDeserializeObject<ImportResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
                    }
                }
            }
        }

        /// <summary>
        /// Import the tms synchronous.
        /// </summary>
        /// <param name="tmImportSettingsRequest">The tm import settings request.</param>
        /// <param name="fileStream">The file stream.</param>
        /// <returns>TmImportSettingResponse.</returns>
        public Task<TmImportSettingResponse> ImportTm(
            TmImportSettingsRequest tmImportSettingsRequest,
            FileStream fileStream
        )
        {
            return ImportTmAsync(tmImportSettingsRequest, fileStream, CancellationToken.None);
        }

        /// <summary>
        /// Import the tms asynchronously.
        /// </summary>
        /// <param name="tmImportSettingsRequest">The tm import settings request.</param>
        /// <param name="fileStream">The file stream.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>TmImportSettingResponse.</returns>
        public async Task<TmImportSettingResponse> ImportTmAsync(
            TmImportSettingsRequest tmImportSettingsRequest,
            FileStream fileStream,
            CancellationToken cancellationToken
        )
        {
            var additionalPath = "studio-translationbff/v1/translation-memories/import";

            using (var content = new MultipartFormDataContent($"---{Guid.NewGuid()}---"))
            {
                using (var fileContent = new StreamContent(fileStream))
                {
                    fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("multipart/form-data");
                    content.Add(new JsonContent<TmImportSettingsRequest>(tmImportSettingsRequest), "request");
                    content.Add(fileContent, "File", tmImportSettingsRequest.FileName);

                    using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, content, cancellationToken).ConfigureAwait(false))
                    {

                        return JsonWrapper.TryDeserializeObject<TmImportSettingResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
                    }
                }
            }
        }

        /// <summary>
        /// Performs a term identification query against a termbase
        /// </summary>
        /// <param name="lookupRequest"></param>
        /// <returns></returns>
        public Task<LookupTermsResponse> LookupTerms(LookupTermsRequest lookupRequest)
        {
            return LookupTermsAsync(lookupRequest, CancellationToken.None);
        }

        /// <summary>
        /// Performs a term identification query against a termbase
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <param name="lookupRequest"></param>
        /// <returns></returns>
        public async Task<LookupTermsResponse> LookupTermsAsync(LookupTermsRequest lookupRequest, CancellationToken cancellationToken)
        {
            var additionalPath = $"studio-translationbff/v1/term-identification/lookup-terms";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, lookupRequest, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<LookupTermsResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
        }

        /// <summary>
        /// Activates a sharing token for the signed-in user.
        /// </summary>
        /// <param name="token">The sharing token.</param>
        /// <returns>The activation.</returns>
        public async Task<SharingActivationResponse> ActivateSharingToken(string token)
        {
            var additionalPath = $"studio-translationbff/v1/sharing/tokens/{Uri.EscapeDataString(token)}/activate";
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, null, CancellationToken.None).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<SharingActivationResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Lists the sharing tokens of the signed-in user's account.
        /// </summary>
        /// <returns>The sharing tokens.</returns>
        public async Task<ListSharingTokensResponse> SharingTokens()
        {
            var additionalPath = "studio-translationbff/v1/sharing/tokens";
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Get, null, CancellationToken.None).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<ListSharingTokensResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Makes a sharing token for a resource of the account.
        /// </summary>
        /// <param name="request">The resource, its account, the permissions given and the expiry.</param>
        /// <returns>The token.</returns>
        public async Task<string> GenerateSharingToken(GenerateSharingTokenRequest request)
        {
            var additionalPath = "studio-translationbff/v1/sharing/tokens";
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, request, CancellationToken.None).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<SharingTokensResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false))?.Token;
            }
        }

        /// <summary>
        /// SearchTerms synchronous method.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>SearchTermsResponse.</returns>
        public Task<SearchTermsResponse> SearchTerms(SearchTermsRequest request)
        {
            return SearchTermsAsync(request, CancellationToken.None);
        }

        /// <summary>
        /// SearchTerms asynchronous(Search for terms).
        /// </summary>
        /// <param name="request">The Search Terms request</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>SearchTermsResponse.</returns>
        public async Task<SearchTermsResponse> SearchTermsAsync(SearchTermsRequest request, CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/terminology/termbases/search";
            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<SearchTermsResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Get a translation suggestion from the translation service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TranslationResponseModel.</returns>
        public Task<TranslationResponseModel> Translate(Models.RequestModels.TranslationService.TranslationRequestModel request)
        {
            return TranslateAsync(request, CancellationToken.None);
        }

        /// <summary>
        /// Return a translation suggestion from the translation service.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<TranslationResponseModel> TranslateAsync(Models.RequestModels.TranslationService.TranslationRequestModel request, CancellationToken cancellationToken)
        {
            var additionalPath = "studio-translationbff/v1/translation/translate";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationResponseModel>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Get a translation suggestion from the translation service.
        /// </summary>
        /// <param name="body"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>TranslationResponseV2.</returns>
        public async Task<TranslationResponseV2> SuggestTranslationAsync(Models.RequestModels.TranslationService.TranslationRequestV2 body, CancellationToken cancellationToken = default)
        {
            var additionalPath = "studio-translationbff/v2/translation/translate";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvert.DeserializeObject<TranslationResponseV2>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Add or update translation unit asynchronously
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Models.DotnetFeedbackModels.UpdateFeedbackResponse> AddOrUpdateTusV2Async(Models.DotnetFeedbackModels.UpdateFeedbackRequest request, CancellationToken cancellationToken = default)
        {
            var additionalPath = "studio-translationbff/v2/translation-units";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Put, request, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<Models.DotnetFeedbackModels.UpdateFeedbackResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Updates TUs by their tu ids.
        /// </summary>
        /// <param name="request"><see cref="UpdateTusRequest"/></param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns><see cref="UpdateTusResponse"/></returns>
        public async Task<UpdateTusResponse> UpdateTusV2Async(UpdateTusRequest request, CancellationToken cancellationToken = default)
        {
            var additionalPath = "studio-translationbff/v2/translation-units/by-tuid";

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(additionalPath, HttpMethod.Put, request, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<UpdateTusResponse>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Deletes TUs by tmId/sourceLanguage/targetLanguage/tuIds.
        /// </summary>
        /// <param name="tmId">The tmId of the Tus to delete.</param>
        /// <param name="sourceLanguage">The sourceLanguage of the Tus to delete.</param>
        /// <param name="targetLanguage">The targetLanguage of the Tus to delete.</param>
        /// <param name="tuIds">The tuIds of the Tus to delete.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Nothing if successful.</returns>
        public async Task DeleteTusV2Async(string tmId, string sourceLanguage, string targetLanguage, ICollection<int> tuIds, CancellationToken cancellationToken = default)
        {
            var additionalPath = "studio-translationbff/v2/translation-units";
            var queryParameters = new Dictionary<string, object>
            {
                { "tmId", tmId ?? string.Empty },
                { "sourceLanguage", sourceLanguage ?? string.Empty },
                { "targetLanguage", targetLanguage ?? string.Empty },
                { "tuIds", tuIds == null ? string.Empty : string.Join("&tuIds=", tuIds) }
            };

            var url = UrlBuilder.BuildWithParameters(additionalPath, queryParameters);

            using (await RestClient.SendRequestAsync(url, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false)) { }
        }

        /// <summary>
        /// Gets TUs by tmId/sourceLanguage/targetLanguage/tuIds.
        /// </summary>
        /// <param name="tmId">The tmId of the Tus to retrieve.</param>
        /// <param name="sourceLanguage">The sourceLanguage of the Tus to retrieve.</param>
        /// <param name="targetLanguage">The targetLanguage of the Tus to retrieve.</param>
        /// <param name="tuIds">The tuIds of the Tus to retrieve.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>The <see cref="TranslationUnitResult"/>.</returns>
        public async Task<TranslationUnitResult> GetTusV2Async(string tmId, string sourceLanguage, string targetLanguage, ICollection<int> tuIds, CancellationToken cancellationToken = default)
        {
            const string additionalPath = "studio-translationbff/v2/translation-units";
            var queryParameters = new Dictionary<string, object>
            {
                { "tmId", tmId ?? string.Empty },
                { "sourceLanguage", sourceLanguage ?? string.Empty },
                { "targetLanguage", targetLanguage ?? string.Empty },
                { "tuIds", tuIds == null ? string.Empty : string.Join("&tuIds=", tuIds) }
            };

            var url = UrlBuilder.BuildWithParameters(additionalPath, queryParameters);

            using (HttpResponseMessage s = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonWrapper.TryDeserializeObject<TranslationUnitResult>(await s.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
    }
}
