/*
 * Wires the community notifications feature into the host's dependency container: Initialize
 * registers the settings, wrapper, service and ribbon types, with the HTTP client built by a
 * factory instead of a plain type mapping. StartServices then resolves the notifications displayer
 * so it is created when services start. MinimumAPIFunctionality adds nothing.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Configuration;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.IntegrationApi;
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Plugins.CommunityInside.Studio;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications
{
    [ExcludeFromCodeCoverage]
    public class CommunityNotificationsModule : IModule
    {
        public void Initialize(IContainer container)
        {
            // settings
            container.Register<ICommunitySettingsService, CommunitySettingsService>();
            container.Register<ICommunityConfigurationProvider, CommunityConfigurationProvider>();

            // wrappers
            container.Register<IJsonConverter, JsonConverter>();
            // The lambda captures the container, so ILoggerFactory and INetworkConnectivity are
            // resolved only when IHttpClient is requested, not while these registrations are still
            // being made.
            container.Register<IHttpClient>(() => GetHttpClient(container));
            container.Register<IHtmlHandler, HtmlHandler>();

            // services
            container.Register<ICommunityDataTransformer, CommunityDataTransformer>();
            container.Register<ITimer, Wrappers.Timer>();
            container.Register<ICredentialsProvider, CredentialsProvider>();
            container.Register<INotificationsProvider, NotificationsProvider>();
            container.Register<ICommunityClient, CommunityClient>();
            container.Register<ICommunityNotificationsDisplayer, CommunityNotificationsDisplayer>();

            // UI related
            container.AppendCollection<IRibbonGroupDescriptor, CommunityInsideRibbonGroup>();
            // Registers every IAction in this assembly, which picks up DALDAVELCommunityAction
            // without listing it.
            container.RegisterAll<IAction>(typeof(CommunityNotificationsModule).Assembly);
        }

        /// <summary>
        /// Builds a two-stage handler chain: each request passes through
        /// OfflineConnectivityHandler, which gets the logger factory and network connectivity
        /// service, and then reaches the inner HttpClientHandler, which does the actual network
        /// send.
        /// </summary>
        private IHttpClient GetHttpClient(IContainer container)
        {
            var loggerFactory = container.GetInstance<ILoggerFactory>();
            var httpHandler = new OfflineConnectivityHandler(loggerFactory, container.GetInstance<INetworkConnectivity>())
            {
                InnerHandler = new System.Net.Http.HttpClientHandler()
            };
            return new Wrappers.HttpClient(httpHandler);
        }

        /// <summary>
        /// Left empty, so nothing from this module is registered in the host's minimum-API mode.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container) { }

        public void StartServices(IContainer container)
        {
            // The returned instance is discarded. The call matters only because resolving it makes
            // the container build the displayer and its dependencies at service start, not on
            // first use.
            container.GetInstance<ICommunityNotificationsDisplayer>();
        }
    }
}
