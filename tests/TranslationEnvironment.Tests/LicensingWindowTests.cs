/*
 * Checks the licensing window's subscription flow against a local fake cloud server. The
 * constructor gives each test instance its own configuration directory and turns telemetry off
 * there through a minimal platform container. The test then builds the full program container,
 * confirms that the startup licence check fails, points the API context at the fake server and
 * assembles the subscription view model by hand from container services. Running the view model's
 * update and then its retry command moves its current page from offline to login.
 */
using System;
using System.IO;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Cloud.Tests;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Application.DI;
using Garletor.TranslationStudio.Common.LanguageCloud;
using Garletor.TranslationStudio.Common.Licensing.View.Subscription;
using Garletor.TranslationStudio.UI;
using Microsoft.Extensions.Logging;
using Xunit;

namespace TranslationEnvironment.Tests
{
	/// <summary>
	/// The licensing window (318) that the licensing service opens: its subscription tab's view model, made over the
	/// program's services as the window makes it (WPF, which Mono lacks, makes the window itself).
	/// </summary>
	public class LicensingWindowTests
	{
		public LicensingWindowTests()
		{
			// xUnit creates a class instance per test, so each run gets a fresh directory under
			// the temp path, named by a GUID in "N" format (32 hex digits, no hyphens).
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "TranslationEnvironment.Tests", Guid.NewGuid().ToString("N")));
			var container = new SimpleInjectorContainerWrapper();
			new PlatformModule().MinimumAPIFunctionality(container);
			var userSettings = container.GetInstance<IUserSettingsService>();
			// The change is flushed before the test builds its own container, so settings read
			// later find telemetry off.
			userSettings.UserSettings.GetSettingsGroup<TelemetrySettings>().EnableTelemetrics = false;
			userSettings.FlushUserSettings();
		}

		[Fact]
		public void TheLicensingWindowShowsTheRefusedLicenceOfflineAndOffersSignInOnceTheCloudAnswers()
		{
			using (var splash = new SplashScreen())
			using (var cloud = new FakeServer())
			{
				IContainer container;
				try
				{
					container = new Bootstrapper().RegisterTypes(splash);
				}
				catch (Exception e) when (e.GetBaseException() is FileNotFoundException missing && missing.FileName.StartsWith("PresentationFramework"))
				{
					// This container is used only when registration fails because an assembly
					// whose name begins with PresentationFramework cannot be found; any other
					// exception propagates.
					container = StudioPluginManager.Resolve<IContainer>();
				}

				var licensing = container.GetInstance<ILicensingService>();
				// The same check is made again at the end with the same argument, so the test also
				// shows that a sign-in offer alone leaves its result unchanged.
				Assert.False(licensing.StartupLicenseCheck(false));
				// The licensing service's dialog is the window 318's module registers.
				Assert.True(container.CanResolve(typeof(ILicensingWindowService)));

				var apiContext = container.GetInstance<IApiContext>();
				apiContext.UrlGlobalApi = cloud.Url;
				// Both endpoints target the fake server; only the regional one has its trailing
				// slash removed.
				apiContext.UrlRegionalApi = cloud.Url.TrimEnd('/');
				var cloudService = container.GetInstance<ILanguageCloudService>();
				var loggers = container.GetInstance<ILoggerFactory>();
				var retry = new RetryConnectionCommand(cloudService, container.GetInstance<IApiClientBuilder>(), container.GetInstance<IStudioWindow>(), loggers.CreateLogger<RetryConnectionCommand>());
				// The two relay commands with empty actions do nothing if they are run.
				var viewModel = new SubscriptionMainViewModel(container.GetInstance<ISubscriptionLicense>(), container.GetInstance<IStudioLicense>(),
					cloudService, container.GetInstance<ILanguageCloudUriHelper>(), container.GetInstance<IProcessStarter>(),
					container.GetInstance<ISubscriptionCache>(), container.GetInstance<IMessageService>(), container.GetInstance<IExceptionHandlingService>(),
					container.GetInstance<IJoinableTaskFactory>(), container.GetInstance<ITaskWaiter>(), retry, new RelayCommand(() => { }), new RelayCommand(() => { }),
					container.GetInstance<IDisplayService>(), loggers.CreateLogger<SubscriptionMainViewModel>());

				// No subscription and no connection yet: the offline page, with nothing to deactivate.
				viewModel.UpdateUiAsync().Wait();
				var offline = Assert.IsType<SubscriptionOfflineViewModel>(viewModel.CurrentPage);
				Assert.False(offline.ShowDeactivate);

				// Retry reaches the cloud (this machine's listener): nobody is signed in, so the page offers sign-in.
				offline.CommandRetry.Execute(null);
				// The recorded requests show that the retry reached the server's health-check path
				// before the page changed.
				Assert.Contains(cloud.Requests, r => r.Path == "/studio-bff/v1/health-check");
				Assert.IsType<SubscriptionLoginViewModel>(viewModel.CurrentPage);
				Assert.False(cloudService.IsLoggedIn());
				Assert.False(licensing.StartupLicenseCheck(false));
			}
		}
	}
}
