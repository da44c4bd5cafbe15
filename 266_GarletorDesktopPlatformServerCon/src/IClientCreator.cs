using System;
using System.Net.Http;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// Builds the server API's clients for one server address.
    /// </summary>
    public interface IClientCreator
    {
        /// <summary>
        /// A client whose calls carry the bearer token the authorization handler keeps.
        /// </summary>
        IT GetAuthenticatedClient<IT, T>(string serverUri, GSDefaultAuthorizationHandler authHandler, Action<GsApiClientFactoryOptions<T>> options)
            where IT : class where T : GroupshareClientBase, IT, new();

        /// <summary>
        /// A client whose calls go through the given HTTP handler.
        /// </summary>
        IT GetCustomClient<IT, T>(string serverUri, HttpClientHandler handler)
            where IT : class where T : GroupshareClientBase, IT, new();

        /// <summary>
        /// A client for calls that need no sign-in.
        /// </summary>
        IT GetOpenClient<IT, T>(string serverUri)
            where IT : class where T : GroupshareClientBase, IT, new();
    }
}
