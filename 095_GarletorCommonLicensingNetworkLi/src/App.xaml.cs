/*
 * Starts the network license server as a WPF application and releases the licensing provider on
 * exit. OnStartup configures log4net and a global UI-thread exception handler, copies a relay URL
 * from a JSON settings file into application settings, upgrades the stored feature file, tries to
 * start the Sentinel RMS Windows service, and then builds the features repository, licensing
 * provider, data service and main window view model. Every file location is a fixed relative path
 * joined to the common program data or common program files folder. The _provider field is set
 * during startup and disposed in OnExit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using log4net.Config;
using Microsoft.Extensions.Configuration;
using ConfigurationBuilder = Microsoft.Extensions.Configuration.ConfigurationBuilder;
using Microsoft.Extensions.Logging;
using Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic;
using Garletor.Common.Licensing.NetworkLicenseServer.Logger;
using Garletor.Common.Licensing.NetworkLicenseServer.UI;
using Garletor.Common.Licensing.NetworkLicenseServer.Utils;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.SafeNetRMS;

namespace Garletor.Common.Licensing.NetworkLicenseServer
{
	public partial class App : Application
	{
		private const string ActivationsProgramDataFilePath = @"GARLETOR\NetworkLicensingServer\2\Activations";
		private const string LicensedFeaturesProgramDataFilePath = @"GARLETOR\NetworkLicensingServer\2\Features";
		private const string SentinelLicenseFilePath = @"Thales\Sentinel RMS License Manager\WinNT\lservrc";
		private const string RMSServiceName = "Sentinel RMS License Manager";
		private ILicensingProvider _provider;
		private INotificationPresenter _notificationPresenter;

		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);
			XmlConfigurator.Configure();
			var loggerFactory = LogProvider.GetLoggerFactory();
			// The handler is attached before the remaining startup steps, so later exceptions on
			// the UI thread are logged instead of ending the process.
			DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(OnDispatcherUnhandledException);
			var log = loggerFactory.CreateLogger<App>();
			log.LogInformation("Starting up.");

			// MapSettingsToRms logs and rethrows, so a missing or unreadable JSON settings file
			// stops startup here.
			MapSettingsToRms(log);
			UpgradeFeatureFile();
			_notificationPresenter = new LicenseServerNotificationPresenter();
			var rmsServiceManager = new ServiceManager(RMSServiceName, LogProvider.GetLogger<ServiceManager>());
			// A failed service start only shows a warning; the window is still built and shown.
			if (!rmsServiceManager.Start())
			{
				_notificationPresenter.ShowError(StringResources.Error_StartRms);
			}

			// The same repository instance is passed both to the licensing provider and to the
			// data service.
			var repository = new FeaturesFileRepository(GetLicensedFeaturesFilePath());
			var dataService = new DataService(GetNetworkLicensingServerProvider(repository, loggerFactory), rmsServiceManager, repository);
			var mainWindow = new MainWindow { DataContext = new MainWindowViewModel(dataService, _notificationPresenter, new ExceptionHandler(_notificationPresenter), loggerFactory) };
			mainWindow.Show();
		}

		private static void MapSettingsToRms(ILogger<App> log)
		{
			try
			{
				var basePath = GetBasePath();
				var builder = new ConfigurationBuilder();
				// When the executable path cannot be found the base path is null and the builder
				// is left without one.
				if (basePath != null)
				{
					builder.SetBasePath(basePath);
				}

				var configurationRoot = builder.AddJsonFile("Garletor.Common.Licensing.NetworkLicenseServer.json").Build();
				string relayUrl = configurationRoot.GetSection("DevEMS").Value;
				if (!string.IsNullOrWhiteSpace(relayUrl))
				{
					// Only a non-blank "DevEMS" value is copied; an empty or absent setting leaves
					// AppSettings unchanged.
					System.Configuration.ConfigurationManager.AppSettings["DevEMS"] = relayUrl;
				}
			}
			catch (Exception x)
			{
				log.LogError(x, "Error mapping configuration");
				throw;
			}
		}

		private static string GetBasePath()
		{
			using (var processModule = Process.GetCurrentProcess().MainModule)
			{
				// If MainModule is null the file name is null, and GetDirectoryName then returns
				// null, which the caller checks for.
				return Path.GetDirectoryName(processModule?.FileName);
			}
		}

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		private void UpgradeFeatureFile()
		{
			string licensedFeaturesFilePath = GetLicensedFeaturesFilePath();
			// The upgrade runs only when the features file already exists, because deserializing a
			// missing file would throw.
			if (File.Exists(licensedFeaturesFilePath))
			{
				var xmlManipulator = new XmlFileManipulator(licensedFeaturesFilePath);
				var licensedFeaturesFile = new FileWithPermission(licensedFeaturesFilePath, FileIOPermissionAccess.Read | FileIOPermissionAccess.Write);
				var featureFile = new FeatureFile(licensedFeaturesFile, xmlManipulator);
				featureFile.Upgrade();
			}
		}

		private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs exc)
		{
			// Marking the exception handled keeps the application running after any unhandled
			// exception on the dispatcher.
			exc.Handled = true;

			LogProvider.GetLogger("NetworkLicenseServer").LogError(exc.Exception, "An exception occurred. {0}");
		}

		private INetworkLicensingServerProvider GetNetworkLicensingServerProvider(IFeaturesRepository featuresRepo, ILoggerFactory loggerFactory)
		{
			var configuration = CreateSafeNetRMSProviderConfiguration();
			ILicensingProviderFactory safeNetRmsLicensingProviderFactory = new SafeNetRMSLicensingProviderFactory();
			// The provider is kept in a field so OnExit can dispose it.
			_provider = safeNetRmsLicensingProviderFactory.CreateLicensingProvider(configuration, loggerFactory);

			var logPath = GetActivationsLogPath();
			return new NetworkLicensingProvider(_provider, featuresRepo, logPath, GetSentinelLicenseFilePath(), loggerFactory);
		}

		protected override void OnExit(ExitEventArgs e)
		{
			_provider.Dispose();
			base.OnExit(e);
		}

		private static ILicensingProviderConfiguration CreateSafeNetRMSProviderConfiguration()
		{
			return new SafeNetRMSProviderConfiguration("SOFTWARE\\GARLETOR\\NetworkLicensingServer2")
			{
				Name = "Studio SafeNet RMS configuration",
				LicenseFilePath = GetSentinelLicenseFilePath(),
				NetworkLicensingServerName = "localhost",
				TrialActivationId = "00000000-0000-0000-0000-000000000000"
			};
		}

		private static string GetSentinelLicenseFilePath()
		{
			// Joins the 32-bit common program files folder with the relative Sentinel path, ending
			// in "WinNT\lservrc"; the same path is given to both the provider configuration and
			// NetworkLicensingProvider.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), SentinelLicenseFilePath);
		}

		private static string GetActivationsLogPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ActivationsProgramDataFilePath);
		}

		private static string GetLicensedFeaturesFilePath()
		{
			// This one path serves both the feature file upgrade and the repository created in
			// OnStartup.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LicensedFeaturesProgramDataFilePath);
		}
	}
}
