/*
 * Declares the fluent builder contract. Each configuration method returns a factory so calls can
 * be chained, and Build returns the client as IT. That client is backed by a T that derives from
 * GroupshareClientBase and has a parameterless constructor.
 */
using System.Net.Http;

using System.Net.Http.Headers;

using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    public interface IGroupShareClientFactory<IT, T> where IT : class where T : GroupshareClientBase, IT, new()
    {
        IGroupShareClientFactory<IT, T> AddHandler(DelegatingHandler handler);
        IGroupShareClientFactory<IT, T> AddLogger(ILogger logger);
        IGroupShareClientFactory<IT, T> AddUserAgentHeader(string productName, string productVersion);
        IGroupShareClientFactory<IT, T> SetAuthorization(AuthenticationHeaderValue authorization);
        IGroupShareClientFactory<IT, T> SetClientHandler(HttpClientHandler clientHandler);

        IT Build();
    }
}
