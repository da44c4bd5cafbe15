/*
 * Hands out API clients for the signed-in context. Each call makes a new configurator, and every
 * configurator shares this builder's one client cache, so a client built through any of them is
 * reused until Reset clears the cache. BuildDefault builds with the configurator's defaults.
 * BuildWithMultiTenant changes only the tenant id before building.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Core;
using Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers;

namespace Garletor.BestMatchServiceStudioIntegration.Common;

internal class ApiClientBuilder : IApiClientBuilder
{
    private readonly IApiContext _apiContext;
    /// <summary>
    /// This cache is passed by reference to every configurator this builder creates. Its key holds
    /// each setting that changes how a client is built, so a client is reused only when the base
    /// URL, concurrent access flag, client type, tenant, timeout, encryption context and rate limit
    /// options all match.
    /// </summary>
    private readonly ConcurrentDictionary<(string baseUrl, bool useCal, Type clientType, string multiTenantId, TimeSpan timeout, EncryptionContext encryptionContext, System.Threading.RateLimiting.ConcurrencyLimiterOptions rateLimiterOptions), ClientBase> _currentServices;
    private readonly ILanguageCloudCalReleaseManager _calReleaseManager;
    private readonly IConnectivityHandlerFactory _connectivityHandlerFactory;
    private readonly ILoggerFactory _loggerFactory;

    public ApiClientBuilder(IApiContext apiContext,
        ILanguageCloudCalReleaseManager calReleaseManager,
        IConnectivityHandlerFactory connectivityHandlerFactory,
        ILoggerFactory loggerFactory)
    {
        _apiContext = apiContext;
        _calReleaseManager = calReleaseManager;
        _connectivityHandlerFactory = connectivityHandlerFactory;
        _loggerFactory = loggerFactory;
        _currentServices = new ConcurrentDictionary<(string baseUrl, bool useCal, Type clientType, string multiTenantId, TimeSpan timeout, EncryptionContext encryptionContext, System.Threading.RateLimiting.ConcurrencyLimiterOptions rateLimiterOptions), ClientBase>();
    }

    public IService BuildDefault<IService, TService>()
        where TService : ClientBase, IService, new()
    {
        return CreateConfigurator()
            .GetClient<IService, TService>();
    }

    public IService BuildWithMultiTenant<IService, TService>(string accountId)
        where TService : ClientBase, IService, new()
    {
        return CreateConfigurator()
            .WithMultiTenant(accountId)
            .GetClient<IService, TService>();
    }

    public IApiClientConfigurator CreateConfigurator()
    {
        // A new connectivity handler is made for each configurator, but a cache hit in GetClient
        // returns a client that was built with an earlier handler.
        return new ApiClientConfigurator(_apiContext, _connectivityHandlerFactory.MakeConnectivityHandler(), _calReleaseManager, _currentServices, _loggerFactory);
    }

    public void Reset()
    {
        // Removes every cached client, so the next GetClient for any key builds a new client from
        // the context's current values.
        _currentServices.Clear();
    }
}
