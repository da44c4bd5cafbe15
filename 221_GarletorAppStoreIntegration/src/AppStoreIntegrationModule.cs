/*
 * Registers the app store integration's services, notification types, file dialogs and this
 * assembly's start-up actions, actions and action metadata with the dependency container. Most
 * entries map an interface to a class, while a few are built by factory lambdas that resolve their
 * own dependencies from the same container when first requested. All the wiring happens in
 * Initialize; the other two module stages do nothing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Notifications;
using Garletor.AppStoreIntegration.Notifications.Interface;
using Garletor.AppStoreIntegration.Service;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.Service.LocalPlugins;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Versioning;
using IFile = Garletor.Platform.Interfaces.SystemIO.IFile;

namespace Garletor.AppStoreIntegration
{
	// Do not write test for class AppStoreIntegrationModule
	[ExcludeFromCodeCoverage]
	public class AppStoreIntegrationModule : IModule
	{
		public void Initialize(IContainer container)
		{
			//Service
			container.Register<IPluginPaths, PluginPaths>(Lifestyle.Transient);
			container.Register<IServiceUtils, ServiceUtils>(Lifestyle.Transient);
			// One settings service and one plug-in service for the program: the store list the start-up action refreshes
			// is the one the store window and the update notifications read, and a store saved in the window's settings
			// refreshes it (the plug-in service listens to the settings service's event).
			container.Register<ISettingsService, SettingsService>(Lifestyle.Singleton);
			// Singleton, so one client and one handler chain are built on first request and shared
			// by every RepositoryConnecter. A request passes through the offline connectivity
			// check, then the timeout handler, then the HttpClientHandler, which unpacks gzip and
			// deflate responses.
			container.Register<IHttpClient>(() =>
			{
				// The logger is created inside the factory, so it is made only once, together with
				// the singleton client.
				var logger = container.GetInstance<ILoggerFactory>().CreateLogger<OfflineConnectivityHandler>();
				var offlinehandler = new OfflineConnectivityHandler(logger,
					 container.GetInstance<Desktop.Platform.INetworkConnectivity>())
				{
					InnerHandler = new TimeoutHandler
					{
						InnerHandler = new HttpClientHandler
						{
							AutomaticDecompression =
								  System.Net.DecompressionMethods.GZip |
								  System.Net.DecompressionMethods.Deflate
						}
					}
				};
				// The client's own Timeout is set to infinite, so this property never cuts a
				// request short. Time limits are left to the handler chain, which includes the
				// TimeoutHandler.
				IHttpClient httpClient = new Helpers.HttpClient(offlinehandler) { Timeout = Timeout.InfiniteTimeSpan };
				return httpClient;
			}, Lifestyle.Singleton);
			// Transient and built by a factory: each resolution creates a new service, queries
			// IStudioVersionService for the version again and passes in the shared settings
			// singleton.
			container.Register<IPluginManagementService>(() =>
				new PluginManagementService(container.GetInstance<IFile>(),
					container.GetInstance<IDirectory>(),
					container.GetInstance<ILoggerFactory>(),
					container.GetInstance<IStudioVersionService>().GetStudioVersion(),
					container.GetInstance<ISettingsService>()), Lifestyle.Transient);
			// Also rebuilt on each resolution, but every instance receives the same singleton HTTP
			// client.
			container.Register<IRepositoryConnecter>(() =>
				new RepositoryConnecter(
				   container.GetInstance<ILoggerFactory>().CreateLogger<RepositoryConnecter>(),
					container.GetInstance<IServiceUtils>(),
					container.GetInstance<IStudioVersionService>().GetStudioVersion(),
					container.GetInstance<IHttpClient>(),
					container.GetInstance<ILanguageCloudService>()), Lifestyle.Transient);
			container.Register<IPluginService, PluginService>(Lifestyle.Singleton);
			container.Register<IPluginInstallerService, PluginInstallerService>(Lifestyle.Transient);

			//Notifications
			container.Register<INotificationBuilder, NotificationBuilder>();
			container.Register<INotificationService, NotificationService>();
			container.Register<IAppStoreIntegration, AppStoreIntegration>();
			//Helpers
			container.Register<OpenFileDialog, OpenFileDialog>(Lifestyle.Transient);
			container.Register<SaveFileDialog, SaveFileDialog>(Lifestyle.Transient);
			container.Register<IManageFileDialog, ManageFileDialog>();


			// RegisterAll takes this assembly, so any new start-up action, action or action
			// metadata type it contains is registered without adding a line here.
			var assembly = typeof(AppStoreIntegrationModule).Assembly;
			container.RegisterAll<IStudioStartupAction>(assembly);
			container.RegisterAll<IAction>(assembly);
			container.RegisterAll<IActionMetaData>(assembly);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
