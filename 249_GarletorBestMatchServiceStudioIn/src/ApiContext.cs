/*
 * Holds the signed-in account state shared by the API clients: tokens, selected tenant, user id,
 * regions, and the global, regional and notification URLs, all settable by callers. Application
 * identity values are read through a settings object that is created from the cloud configuration
 * on first access. The auth URL is read from the injected URL config on every access. ClearLogin
 * resets the sign-in fields but leaves the URLs, regions and user id as they were.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.GlobalRegions;
using Garletor.BestMatchServiceStudioIntegration.Common.Caches;
using Garletor.BestMatchServiceStudioIntegration.Common.Configuration;
using Garletor.Versioning;

namespace Garletor.BestMatchServiceStudioIntegration.Common;

internal sealed class ApiContext : IApiContext
{
    private readonly IUrlsConfig _urlsConfig;
    private readonly IStudioVersionService _studioVersionService;

    private IBestMatchServiceSettings _serviceSettings;
    private ITranslationResourcesCache _translationResourcesCache;
    private readonly System.Lazy<Garletor.BestMatchService.Common.Caches.ILanguageCodesMappingCache> _languageCodesMappingCache =
        new System.Lazy<Garletor.BestMatchService.Common.Caches.ILanguageCodesMappingCache>(() => new Garletor.BestMatchService.Common.Caches.LanguageCodesMappingCache());

    public ApiContext(IUrlsConfig urlsConfig, IStudioVersionService studioVersionService)
    {
        _urlsConfig = urlsConfig;
        _studioVersionService = studioVersionService;
        // The global URL is copied once here, and later changes go through its setter. UrlAuth0,
        // by contrast, reads the config on every access.
        UrlGlobalApi = urlsConfig.GlobalApiUrl;
    }

    public string AccessToken { get; set; }

    public string ApplicationInstanceId => BestMatchServiceSettings.ApplicationInstanceID;

    public string ApplicationKey => BestMatchServiceSettings.ApplicationKey;

    public string Audience => BestMatchServiceSettings.Audience;

    public string ClientId => BestMatchServiceSettings.ClientId;

    public bool HasAccountLoggedIn { get; set; }

    public string RefreshToken { get; set; }

    public ICollection<RegionResponse> Regions { get; set; }

    public string SelectedTenantId { get; set; }

    public ITranslationResourcesCache TranslationResourcesCache
    {
        get
        {
            // Created on first access and then kept for the life of this context.
            return _translationResourcesCache ?? (_translationResourcesCache = new TranslationResourcesCache());
        }
    }

    /// <summary>
    /// Read from the language registry on first use (320's start-up reads it once the licence is activated, on a
    /// worker thread), then kept for the life of this context.
    /// </summary>
    public Garletor.BestMatchService.Common.Caches.ILanguageCodesMappingCache LanguageCodesMappingCache => _languageCodesMappingCache.Value;

    public string UrlAuth0 => _urlsConfig.Auth0Url;

    public string UrlGlobalApi { get; set; }

    public string UrlPushNotifications { get; set; }

    public string UrlRegionalApi { get; set; }

    public string UrlRegionalApiUi { get; set; }

    public string UserId { get; set; }

    private IBestMatchServiceSettings BestMatchServiceSettings
    {
        get
        {
            // The settings are built on the first read of any application identity property, not
            // in the constructor, so creating the context does not read configuration.
            return _serviceSettings ?? (_serviceSettings = new BestMatchServiceSettings(new CloudConfigurationProvider(_studioVersionService)));
        }
    }

    public void ClearLogin()
    {
        // Tokens and the tenant are set to empty strings, not null. The URLs, regions and user id
        // are left unchanged.
        AccessToken = string.Empty;
        RefreshToken = string.Empty;
        HasAccountLoggedIn = false;
        SelectedTenantId = string.Empty;
    }
}
