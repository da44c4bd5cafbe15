/*
 * Supplies the store's base and API URLs and its endpoint URLs, attaches request parameters with
 * an access token, and exposes AddEncriptionMeta for descriptions.
 */
using System.Net.Http;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IServiceUtils
    {
        string AppStoreBaseUrl { get; }

        string AppStoreAPIBaseUrl { get; }

        string AddEncriptionMeta(string description);

        void AddRequestParameters(HttpRequestMessage httpClient, string accessToken);

        string GetAllPluginsUrl();

        string GetCategoriesUrl();

        string GetIncrementalUrl();
    }
}
