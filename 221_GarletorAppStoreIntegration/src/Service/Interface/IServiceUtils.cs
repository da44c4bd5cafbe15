/*
 * Store URL helpers: base and API base URLs, plus URLs for all plug-ins, categories and
 * incremental data. It also sets request parameters with an optional access token and applies
 * AddEncriptionMeta to descriptions.
 */
using System.Net.Http;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IServiceUtils
    {
        string AppStoreBaseUrl { get; }

        string AppStoreAPIBaseUrl { get; }

        string AddEncriptionMeta(string description);

        void AddRequestParameters(HttpRequestMessage httpClient, string accessToken = null);

        string GetAllPluginsUrl();

        string GetCategoriesUrl();

        string GetIncrementalUrl();
    }
}
