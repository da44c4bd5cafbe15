/*
 * Wires the community plugin into the host's dependency container and starts it. Initialize maps
 * each service interface to its implementation, adds the Community Inside ribbon group to the
 * ribbon group descriptors, and scans this assembly for every IAction and IActionMetaData type,
 * which is how the two ribbon actions and their metadata classes are registered. StartServices
 * then resolves the notifications displayer once, so that it is built when the plugin starts. The
 * HTTP client is registered through a factory method because its handler chain needs services
 * taken from the container.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.DI;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Configuration;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Studio;
using System.Net.Http;

namespace Garletor.TranslationStudio.Plugins.CommunityInside
{
	[ExcludeFromCodeCoverage]
	public class CommunityNotificationsModule:IModule
	{
		public void Initialize(IContainer container)
		{
			container.Register<ICommunitySettingsService, CommunitySettingsService>();
			container.Register<ICommunityConfigurationProvider, CommunityConfigurationProvider>();
			container.Register<IJsonConverter, JsonConverter>();
			// A delegate is used instead of a type mapping because GetHttpClient has to pull the
			// logger factory and network connectivity out of the container and build the handlers
			// by hand.
			container.Register<IHttpClient>(() => GetHttpClient(container));
			container.Register<IHtmlHandler, HtmlHandler>();
			container.Register<ICommunityDataTransformer, CommunityDataTransformer>();
			container.Register<ITimer, Notifications.Wrappers.Timer>();
			container.Register<INotificationsProvider, NotificationsProvider>();
			container.Register<ICommunityClient, CommunityClient>();
			container.Register<ICommunityNotificationsDisplayer, CommunityNotificationsDisplayer>();

			container.AppendCollection<IRibbonGroupDescriptor, CommunityInsideRibbonGroup>();
			var assembly = typeof(CommunityNotificationsModule).Assembly;
			// Scans this plugin's own assembly, so any new IAction or IActionMetaData class added
			// here is picked up without a separate registration line.
			container.RegisterAll<IAction>(assembly);
			container.RegisterAll<Platform.Interfaces.CommandBars.IActionMetaData>(assembly);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
			// The returned instance is discarded; the call exists so that the displayer and its
			// dependencies are constructed at startup.
			container.GetInstance<ICommunityNotificationsDisplayer>();
		}

		private IHttpClient GetHttpClient(IContainer container)
		{
			var loggerFactory = container.GetInstance<ILoggerFactory>();
			var networkConnectivity = container.GetInstance<INetworkConnectivity>();
			// Requests pass through OfflineConnectivityHandler first and then reach the inner
			// HttpClientHandler, which sends them over the network; the inner handler has to be
			// set before the first request is sent.
			var handler = new OfflineConnectivityHandler(loggerFactory, networkConnectivity)
			{
				InnerHandler = new HttpClientHandler()
			};

			var httpClient = new Notifications.Wrappers.HttpClient(handler);

			return httpClient;
		}
	}
}
