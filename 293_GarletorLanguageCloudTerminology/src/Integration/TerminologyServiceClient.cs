/*
 * Calls the translation BFF service for termbases, term lookups and term searches, and converts
 * each response with TerminologyConverter. Every call blocks on the task's Result. The termbase
 * and lookup methods log failures and return empty results. The one exception is a Forbidden
 * lookup, which is rethrown as a dedicated exception. FindTerms has no catch, so its failures
 * reach the caller. Project settings supply the termbase ids that FindTerms searches for a tenant.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.LanguageCloud.TerminologyProvider.Authentication.Exceptions;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Helpers;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.LanguageCloud.TerminologyProvider.Service;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration
{
    public class TerminologyServiceClient : ITerminologyServiceClient
    {
        private readonly ITranslationBFFService _translationBff;
        private readonly ILogger<TerminologyServiceClient> _logger;
        private readonly ILanguageCloudProjectSettings _projectSettings;

        public TerminologyServiceClient(ITranslationBFFService translationBff,
            ILogger<TerminologyServiceClient> logger,
            ILanguageCloudProjectSettings projectSettings)
        {
            _translationBff = translationBff;
            _logger = logger;
            _projectSettings = projectSettings;
        }

        public List<LCTermbase> GetTermbases()
        {
            try
            {
                    // Blocking on Result wraps any service failure in an AggregateException, which
                    // the catch below logs and turns into an empty list.
                    var termbasesRepsponse = _translationBff.GetTermbases().Result;
                    return TerminologyConverter.ConvertTermbasesResponseToLcTermbases(termbasesRepsponse);
            }
            catch (System.Exception ex)
            {
                _logger.LogError(ex, "Error getting termbases!");
                return new List<LCTermbase>();
            }
        }

        public List<TermMatch> LookupTerms(LookupTermsRequest request)
        {
            try
            {
                LookupTermsResponse lookupTermsResponse = _translationBff.LookupTerms(request).Result;
                return TerminologyConverter.ConvertTermsLookupResponseToTermMatchs(lookupTermsResponse);
            }
            catch (System.Exception e)
            {
                _logger.LogError(e, "Error in lookupTerms!");
                // Because the call blocks on Result, the API error arrives as the inner exception.
                // The exact type comparison means a subclass of ApiErrorException is not matched
                // here.
                if (e.InnerException != null
                    && e.InnerException.GetType() == typeof(ApiErrorException))
                {
                    var exc = (ApiErrorException)e.InnerException;
                    if (exc.StatusCode == System.Net.HttpStatusCode.Forbidden)
                    {
                        // Only a 403 escapes as an exception, so callers can tell a permission
                        // problem apart from an empty lookup. Every other error yields an empty
                        // list.
                        throw new LanguageCloudLinguisticLookupForbiddenException(exc.Message);
                    }
                }
                return new List<TermMatch>();
            }
        }

        private FindTermbasesResponse GetDetailedTermbases(List<string> termbaseIds)
        {
            try
            {
                TermbasesDetailedResponse termbasesDetailedResponse = _translationBff.GetDetailedTermbases(termbaseIds).Result;
                return TerminologyConverter.ConvertToFindTermbaseResponse(termbasesDetailedResponse);
            }
            catch (System.Exception ex)
            {
                _logger.LogError(ex, "Error getting termbase!");
                // The fallback response has a null Termbases list, which GetAllDetailedTermbases
                // checks for.
                return new FindTermbasesResponse();
            }
        }

        /// <summary>
        /// The returned list is never null. It is empty when the request failed or found no
        /// termbases.
        /// </summary>
        public List<TermbaseResponseV2> GetAllDetailedTermbases(List<string> termbaseIds)
        {
            var termbases = new List<TermbaseResponseV2>();
            var response = GetDetailedTermbases(termbaseIds);
            if (response.Termbases != null && response.Termbases.Any())
            {
                termbases.AddRange(response.Termbases);
            }

            return termbases;
        }

        public ListTermsResponse FindTerms(string tenant, string text, IProviderSettings providerSettings, SearchType? searchType)
        {
            // Only the termbases configured for this tenant in the project settings are searched.
            var termbaseIds = _projectSettings.GetTermbaseIdsByTenant(tenant);
            if (termbaseIds.Count == 0)
            {
                // With no termbase ids, the service is not called at all and an empty response is
                // returned.
                return new ListTermsResponse();
            }
            var request = new SearchTermsRequest
            {
                TermbaseIds = termbaseIds,
                PageSize = 100,
                StartIndex = 0,
                SearchText = text,
                SourceLanguageId = providerSettings?.SourceLanguage.Name,
                TargetLanguageIds = new List<string> { providerSettings?.TargetLanguage.Name },
                SearchType = GetSearchType(searchType, providerSettings?.SearchMode),
                RetrieveAlsoTargetTerms = true // will allow us to compute the score even when source term match
            };
            var response = _translationBff.SearchTerms(request).Result;
            return TerminologyConverter.ConvertToListTermsResponse(response);
        }

        /// <summary>
        /// An explicit search type wins over the settings' search mode; with neither, a normal search
        /// is used. The casts assume both enums share numeric values.
        /// </summary>
        private Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums.SearchType GetSearchType(SearchType? searchType, SearchType? searchMode)
        {
            if (searchType.HasValue)
            {
                return (Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums.SearchType)searchType.Value;
            }

            if (searchMode.HasValue)
            {
                return (Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums.SearchType)searchMode.Value;
            }
            return Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums.SearchType.NORMAL;
        }
    }
}
