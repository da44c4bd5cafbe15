/*
 * Collects the settings for one API client through chained With calls, then either builds the
 * client as a chain of message handlers or takes it from the cache shared with the builder. The
 * constructor starts from fixed defaults: no base URL override, tenant, encryption or rate limit,
 * a 100 second timeout, and concurrent access handling on. GetClient reads the settings when it is
 * called, so every With call must come before it. A reused configurator keeps whatever was last
 * set.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Threading.RateLimiting;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Core;
using Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers;
using Garletor.BestMatchServiceStudioIntegration.Common.Handlers;

namespace Garletor.BestMatchServiceStudioIntegration.Common;

internal class ApiClientConfigurator : IApiClientConfigurator
{
    private readonly IApiContext _apiContext;
    private readonly DelegatingHandler _connectivityHandler;
    private readonly ILoggerFactory _loggerFactory;
    private readonly ConcurrentDictionary<(string baseUrl, bool useCal, Type clientType, string multiTenantId, TimeSpan timeout, EncryptionContext encryptionContext, ConcurrencyLimiterOptions rateLimiterOptions), ClientBase> _serviceCache;
    private readonly ILanguageCloudCalReleaseManager _calReleaseManager;

    private string _baseUrl;

    private EncryptionContext _encryptionContext;
    private string _multiTenantId;
    private ConcurrencyLimiterOptions _rateLimiterOptions;
    private TimeSpan _timeout;
    private bool _useCal;

    public ApiClientConfigurator(
        IApiContext apiContext,
        ConnectivityHandler connectivityHandler,
        ILanguageCloudCalReleaseManager calReleaseManager,
        ConcurrentDictionary<(string baseUrl, bool useCal, Type clientType, string multiTenantId, TimeSpan timeout, EncryptionContext encryptionContext, ConcurrencyLimiterOptions rateLimiterOptions), ClientBase> serviceCache,
        ILoggerFactory loggerFactory)
    {
        _apiContext = apiContext;
        _connectivityHandler = connectivityHandler;
        _calReleaseManager = calReleaseManager;
        _serviceCache = serviceCache;
        _loggerFactory = loggerFactory;
        SetDefaultConfiguration();
    }

    public IService GetClient<IService, TService>()
        where TService : ClientBase, IService, new()
    {
        // With neither a base URL set here nor a regional URL in the context, the client has no
        // address, so the method returns the default of the interface type (null) and builds
        // nothing.
        if (string.IsNullOrWhiteSpace(_apiContext.UrlRegionalApi) &&
            string.IsNullOrWhiteSpace(_baseUrl))
        {
            return default;
        }

        // A base URL set through WithBaseUrl wins. Otherwise the context's regional URL is read at
        // this point, so if that URL changes later, the next call gets a different cache key.
        var baseUrl = string.IsNullOrWhiteSpace(_baseUrl) ? _apiContext.UrlRegionalApi : _baseUrl;

        var serviceFactory = new ApiClientFactory<TService>(baseUrl, options =>
            {
                options.Timeout = _timeout;
            })
            .AddHandler(_connectivityHandler);

        if (_encryptionContext != null)
        {
            serviceFactory.AddHandler(new LanguageCloudEncryptionHandler(_encryptionContext));
        }

        serviceFactory.AddHandler(new LanguageCloudAuthorizationHandler(_apiContext, _multiTenantId));

        if (_useCal)
        {
            serviceFactory.AddHandler(new ConcurrentAccessHandler(_apiContext, _calReleaseManager, _loggerFactory.CreateLogger<ConcurrentAccessHandler>()));
        }

        if (_rateLimiterOptions != null)
        {
            serviceFactory.AddHandler(GetRateLimitedHandler(_rateLimiterOptions));
        }

        // The handler chain is put together on every call, but Build runs only when no client
        // exists for this key. On a hit, the cached client is returned with the handlers it was
        // first built with.
        var newClient =
            _serviceCache.GetOrAdd((baseUrl, _useCal, typeof(TService), _multiTenantId, _timeout, _encryptionContext, _rateLimiterOptions), valueTupleKey =>
            {
                return serviceFactory.Build();
            });

        // The cached value is stored as ClientBase and cast back to the requested type. The result
        // is null only if the cached entry is not a TService.
        return newClient as TService;
    }

    public IApiClientConfigurator WithBaseUrl(string baseUrl)
    {
        _baseUrl = baseUrl;
        return this;
    }

    public IApiClientConfigurator WithCal(bool useCal)
    {
        _useCal = useCal;
        return this;
    }

    public IApiClientConfigurator WithEncryption(EncryptionContext encryptionContext)
    {
        _encryptionContext = encryptionContext;
        return this;
    }

    public IApiClientConfigurator WithMultiTenant(string tenantId)
    {
        _multiTenantId = tenantId;
        return this;
    }

    public IApiClientConfigurator WithRateLimiting(ConcurrencyLimiterOptions concurrencyLimiterOptions)
    {
        _rateLimiterOptions = concurrencyLimiterOptions;
        return this;
    }

    public IApiClientConfigurator WithTimeout(TimeSpan timeout)
    {
        _timeout = timeout;
        return this;
    }

    private RateLimitedHandler GetRateLimitedHandler(ConcurrencyLimiterOptions concurrencyLimiterOptions)
    {
        // Each call creates a new ConcurrencyLimiter, so the limit applies to the one client built
        // with it and is not shared by clients given the same options.
        var concurrencyLimiter = new ConcurrencyLimiter(concurrencyLimiterOptions);
        return new RateLimitedHandler(concurrencyLimiter);
    }

    private void SetDefaultConfiguration()
    {
        _multiTenantId = null;
        _baseUrl = null;
        _encryptionContext = null;
        _timeout = TimeSpan.FromSeconds(100);
        _rateLimiterOptions = null;
        _useCal = true;
    }
}
