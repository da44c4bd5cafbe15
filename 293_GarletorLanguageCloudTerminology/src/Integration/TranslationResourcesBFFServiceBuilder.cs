/*
 * Builds one translation resources BFF service per tenant and keeps each in a dictionary for
 * reuse. A lookup returns null for a blank tenant, returns the cached service for a known tenant,
 * and otherwise builds a new multi-tenant client. A new client is cached only when it is created,
 * so a failed creation is logged, returns null and is tried again on the next call for that
 * tenant.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.LanguageCloud.TerminologyProvider;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration
{
    public class TranslationResourcesBFFServiceBuilder : ITranslationResourcesBFFServiceBuilder
    {
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IApiContext _apiContext;
        private readonly ILogger<TranslationResourcesBFFServiceBuilder> _logger;

        public TranslationResourcesBFFServiceBuilder(IApiClientBuilder apiClientBuilder, IApiContext apiContext, ILogger<TranslationResourcesBFFServiceBuilder> logger)
        {
            _apiClientBuilder = apiClientBuilder;
            _apiContext = apiContext;
            _logger = logger;
            TranslationResourcesBFFServices = new Dictionary<string, ITranslationBFFService>();
        }

        /// <summary>
        /// Keys are tenant strings compared with the dictionary's default ordinal, case-sensitive
        /// comparer, so tenants differing only in case get separate services.
        /// </summary>
        public Dictionary<string, ITranslationBFFService> TranslationResourcesBFFServices { get; private set; }

        public ITranslationBFFService GetTranslationResourcesBFFService(string tenant)
        {
            if (string.IsNullOrWhiteSpace(tenant))
            {
                return null;
            }

            if (TranslationResourcesBFFServices.TryGetValue(tenant, out var studioBFFService))
            {
                return studioBFFService;
            }

            return AddNewTranslationResourcesBFFServiceToDictionary(tenant);
        }

        private ITranslationBFFService AddNewTranslationResourcesBFFServiceToDictionary(string tenant)
        {
            var studioBFFService = CreateTranslationResourcesBFFService(tenant);

            // Skipping null keeps failures out of the cache so a later call can retry.
            if (studioBFFService != null)
            {
                TranslationResourcesBFFServices.Add(tenant, studioBFFService);
            }

            return studioBFFService;
        }

        private ITranslationBFFService CreateTranslationResourcesBFFService(string tenant)
        {
            try
            {
                return _apiClientBuilder.BuildWithMultiTenant<ITranslationBFFService, TranslationBFFService>(tenant);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error creating Translation Resources BFF Service!");
                // Callers must handle a null service here.
                return null;
            }
        }
    }
}
