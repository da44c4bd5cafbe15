/*
 * Builds typed API clients through the injected provider's builder, which takes the server URI
 * and, for the authenticated variant, the caller's factory options. Every variant adds the
 * user-agent header extension and a logger created for the concrete client type T before building,
 * so log output is grouped by client class. The three methods differ only in how requests are
 * handled: with an authorization handler, with a caller-supplied HttpClientHandler, or with
 * neither.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using System.Net.Http;
using GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Extensions;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
    [ExcludeFromCodeCoverage]
    internal class ClientCreator : IClientCreator
    {
        private readonly IClientProvider _connectionProvider;
        private readonly ILoggerFactory _logFactory;

        public ClientCreator(IClientProvider connectionProvider, ILoggerFactory logFactory)
        {
            _connectionProvider = connectionProvider;
            _logFactory = logFactory;
        }

        /// <summary>
        /// IT is the interface handed back and T is the concrete client that implements it and has
        /// a parameterless constructor; the auth handler joins the request pipeline ahead of the
        /// header and logger steps.
        /// </summary>
        public IT GetAuthenticatedClient<IT, T>(string serverUri, GSDefaultAuthorizationHandler authHandler, Action<GsApiClientFactoryOptions<T>> options) where IT : class where T : GroupshareClientBase, IT, new()
        {
            return _connectionProvider
                .GetBuilder<IT, T>(serverUri, options)
                .AddHandler(authHandler)
                .AddStudioUserAgentHeader()
                .AddLogger(_logFactory.CreateLogger<T>())
                .Build();
        }
        /// <summary>
        /// The supplied handler is set as the client's own handler, and no authorization handler is
        /// added.
        /// </summary>
        public IT GetCustomClient<IT, T>(string serverUri, HttpClientHandler handler) where IT : class where T : GroupshareClientBase, IT, new()
        {
            return _connectionProvider
                .GetBuilder<IT, T>(serverUri)
                .SetClientHandler(handler)
                .AddStudioUserAgentHeader()
                .AddLogger(_logFactory.CreateLogger<T>())
                .Build();
        }

        /// <summary>
        /// No handler is added, so requests go out without the authorization step.
        /// </summary>
        public IT GetOpenClient<IT, T>(string serverUri) where IT : class where T : GroupshareClientBase, IT, new()
        {
            return _connectionProvider
                .GetBuilder<IT, T>(serverUri)
                 .AddStudioUserAgentHeader()
                 .AddLogger(_logFactory.CreateLogger<T>())
                .Build();
        }
    }
}
