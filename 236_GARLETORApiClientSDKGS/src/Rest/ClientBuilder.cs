using System;
using System.Net.Http.Headers;
using System.Net.Http;
using Microsoft.Extensions.Logging;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    /// <summary>
    /// This interface provides functions to construct clients of the respective generic type.
    /// </summary>
    public interface IClientBuilder<IT, T>
        where IT : class
        where T : GroupshareClientBase, IT, new()
    {
        /// <summary>
        /// Adds given <see cref="DelegatingHandler"/> to the default <see cref="DelegatingHandler"/> chain of a client.
        /// </summary>
        /// <param name="handler">The <see cref="DelegatingHandler"/> to add to the chain.</param>
        /// <returns>This <see cref="IClientBuilder{IT, T}"/> instance.</returns>
        IClientBuilder<IT, T> AddHandler(DelegatingHandler handler);

        /// <summary>
        /// Sets an <see cref="ILogger"/> instance to be passed to a client instance upon builds.
        /// </summary>
        /// <param name="logger">The instance of <see cref="ILogger{T}"/> to be used in the built client.</param>
        /// <returns>This <see cref="IClientBuilder{IT, T}"/> instance.</returns>
        IClientBuilder<IT, T> AddLogger(ILogger<T> logger);

        /// <summary>
        /// Sets client user agent header with given information.
        /// </summary>
        /// <param name="productName">Name of the product that the SDK belongs to.</param>
        /// <param name="productVersion">Version of the product that the SDK belongs to.</param>
        /// <returns>This <see cref="IClientBuilder{IT, T}"/> instance.</returns>
        IClientBuilder<IT, T> AddUserAgentHeader(string productName, string productVersion);

        /// <summary>
        /// Sets the given header value as client's default "Authorization" header.
        /// This is different from using the parameterized constructors of <see cref="GroupshareClientBase"/>
        /// in that clients built this way will always have CoreAuth mechanism as fall-back even if the
        /// given values are empty, whereas clients constructed with default constructors and empty
        /// parameters will fall back on AnonymousAuth.
        /// </summary>
        /// <param name="authorization">The authorization header value to set.</param>
        /// <returns>This <see cref="IClientBuilder{IT, T}"/> instance.</returns>
        IClientBuilder<IT, T> SetAuthorization(AuthenticationHeaderValue authorization);

        /// <summary>
        /// Sets the given <see cref="HttpClientHandler"/> as the innermost handler for the <see cref="DelegatingHandler"/> chain of the client.
        /// </summary>
        /// <param name="clientHandler">The innermost <see cref="HttpClientHandler"/></param>
        /// <returns>This <see cref="IClientBuilder{IT, T}"/> instance.</returns>
        IClientBuilder<IT, T> SetClientHandler(HttpClientHandler clientHandler);

        /// <summary>
        /// Builds client(s) based on the information added to or set on this <see cref="IClientBuilder{IT, T}"/> instance.
        /// </summary>
        /// <returns>The built <see cref="GroupshareClientBase"/> client.</returns>
        IT Build();
    }

    /// <summary>
    /// This interface is responsible for providing <see cref="IClientBuilder{IT, T}"/> instances.
    /// </summary>
    public interface IClientProvider
    {
        /// <summary>
        /// Returns an instance of <see cref="IClientBuilder{IT, T}"/> with given base URI.
        /// </summary>
        /// <param name="baseUrl">The base URI to use for built client(s).</param>
        /// <returns>An instance of <see cref="IClientBuilder{IT, T}"/> with given base URI.</returns>
        IClientBuilder<IT, T> GetBuilder<IT, T>(string baseUrl)
            where IT : class
            where T : GroupshareClientBase, IT, new();

        /// <summary>
        /// Returns an instance of <see cref="IClientBuilder{IT, T}"/> with given base URI and a method allowing to configure built client(s).
        /// </summary>
        /// <param name="baseUrl">The base URI to use for built client(s).</param>
        /// <param name="options">The <see cref="Action{GsApiClientFactoryOptions}" /> that configures features of built client(s).</param>
        /// <returns>An instance of <see cref="IClientBuilder{IT, T}"/> with given base URI.</returns>
        IClientBuilder<IT, T> GetBuilder<IT, T>(string baseUrl, Action<GsApiClientFactoryOptions<T>> options)
            where IT : class
            where T : GroupshareClientBase, IT, new();

    }
}
