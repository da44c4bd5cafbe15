using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.UI.UserAccount;
using Garletor.TranslationStudio.Application.DI;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.UI;
using Garletor.TranslationStudio.UI.AccoutMenu;
using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Newtonsoft.Json.Linq;
using OpenAI.Provider.API.Models;
using Xunit;
using core = Garletor.Core.Bcm.BcmModel;

namespace TranslationEnvironment.Tests
{
	/// <summary>
	/// The program's bootstrapper builds the container as the launcher does: the modules of the parts in
	/// the build, the product, the global services; the services the main window and its views take come
	/// out of it. The language cloud's module (320) registers the subscription licence; with no subscription
	/// kept on this machine it is not active, so the start-up licence check refuses.
	/// </summary>
	public class BootstrapperTests
	{
		/// <summary>
		/// The program keeps its user data in a folder of the test's own; the user there has turned
		/// telemetry off (its machine details come from WMI, which Mono lacks).
		/// </summary>
		public BootstrapperTests()
		{
			var userData = Path.Combine(Path.GetTempPath(), "TranslationEnvironment.Tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userData);
			var container = new SimpleInjectorContainerWrapper();
			new PlatformModule().MinimumAPIFunctionality(container);
			var userSettings = container.GetInstance<IUserSettingsService>();
			userSettings.UserSettings.GetSettingsGroup<TelemetrySettings>().EnableTelemetrics = false;
			userSettings.FlushUserSettings();
		}

		/// <summary>
		/// Mono has no WPF: when the modules' services start, the platform's theme manager themes the
		/// WPF windows and the start stops there. The container is built by then; the platform's
		/// plug-in manager holds it.
		/// </summary>
		private static IContainer RegisterTypes(ISplashScreen splash)
		{
			var bootstrapper = new Bootstrapper();
			try
			{
				return bootstrapper.RegisterTypes(splash);
			}
			catch (Exception e) when (e.GetBaseException() is FileNotFoundException missing && missing.FileName.StartsWith("PresentationFramework"))
			{
				Assert.Contains("ThemeManager", e.ToString());
				return StudioPluginManager.Resolve<IContainer>();
			}
		}

		[Fact]
		public void BootstrapperBuildsTheContainerTheLauncherStartsTheStudioFrom()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);

				Assert.Same(splash, container.GetInstance<ISplashScreen>());
				var eventAggregator = container.GetInstance<IEventAggregator>();
				splash.RegisterEvents(eventAggregator);
				Assert.Same(eventAggregator, GlobalServices.Context.GetService<IEventAggregator>());

				Assert.Same(container.GetInstance<IStudio>(), container.GetInstance<IStudio>());
				Assert.NotNull(container.GetInstance<IPluginLoaderService>());
				// The launcher hands the studio's start the program's command line parsing, with the plug-ins' processors.
				Assert.NotNull(container.GetInstance<Garletor.Desktop.Platform.Implementation.ICommandLineParsingService>());
				Assert.NotNull(container.GetInstance<IUserSettingsService>());
				// The tips' start-up action shows WPF windows; Mono can't make it, so only its registration is seen.
				Assert.True(container.CanResolve(typeof(IEnumerable<IStudioStartupAction>)));
				var subscription = container.GetInstance<ISubscriptionLicense>();
				Assert.Equal("Garletor.TranslationStudio.LanguageCloud", subscription.GetType().Assembly.GetName().Name);
				Assert.Equal(SubscriptionState.NotAvailable, subscription.GetState());
				var licensing = container.GetInstance<ILicensingService>();
				Assert.Same(licensing, GlobalServices.Context.GetService<ILicensingService>());
				Assert.False(licensing.StartupLicenseCheck(false));

				Assert.NotNull(container.GetInstance<IInternalUIFactory>());
				var window = container.GetInstance<IStudioWindow>();
				Assert.Same(window, container.GetInstance<IStudioWindow>());
				var projectManagement = container.GetInstance<IProjectManagementService>();
				Assert.Same(projectManagement, container.GetInstance<IProjectManagementService>());
				Assert.Same(projectManagement, container.GetInstance<IProjectAutomationContext>());
				Assert.Contains(container.GetAllInstancesFor<IView>(), v => v.Id == "SimpleStartView");
				Assert.Contains(container.GetAllInstancesFor<IViewPartMetadata>(), m => m.Id == "TipsViewPart");
				var actions = container.GetAllInstancesFor<IActionMetaData>().Select(a => a.Id).ToList();
				Assert.Contains("about", actions);
				Assert.Contains("UsefulTipsCollectionHelpAction", actions);
			}
		}

		/// <summary>
		/// The modules hand plug-ins their public types in the plug-ins' container: the TM manager's view registry (327)
		/// a plug-in resolves is the program's own.
		/// </summary>
		[Fact]
		public void APlugInResolvesTheProgramsPublicTypesFromItsContainer()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				var pluginContainer = container.GetInstance<Garletor.Platform.Interfaces.API.IPluginContainer>();
				// As the plug-in loader checks it once the packages have registered theirs.
				pluginContainer.Verify();

				Assert.Same(container.GetInstance<MideLix.API.TranslationResources.TranslationResults.ITranslationMemoriesViewRegistry>(),
					pluginContainer.GetInstance<MideLix.API.TranslationResources.TranslationResults.ITranslationMemoriesViewRegistry>());
			}
		}

		/// <summary>
		/// The account page's view model (328) shows the licences as they stand: the licence server stand-in refuses
		/// and no subscription is kept, so no licence is named and a signed-out user is asked to sign in.
		/// </summary>
		[Fact]
		public void TheAccountPageShowsTheLicencesAsTheyStandAndAsksASignedOutUserToSignIn()
		{
			using (var splash = new SplashScreen())
			{
				var account = RegisterTypes(splash).GetInstance<IAccountMenuViewModel>();

				Assert.IsType<AccountMenuViewModel>(account);
				Assert.Equal(string.Empty, account.ProductLicenseText);
				Assert.Equal(StringResources.LicenseTypePerpetual, account.ProductLicenseTypeText);
				Assert.False(account.IsLoggedIn);
				Assert.Equal(StringResources.SigninSubscriptionInfoPrompt, account.SubscriptionText);
			}
		}

		/// <summary>
		/// The services the parts ask the plug-in manager for come out of the program's container: the editor's recent
		/// documents (closing a project takes its documents out of them), the job wizard pages' default control (a Windows
		/// Forms control for the wizard to host) and the command line's console dialog, which shows the text given.
		/// </summary>
		[Fact]
		public void TheContainerMakesTheRecentDocumentsTheJobPagesControlAndTheConsoleDialog()
		{
			using (var splash = new SplashScreen())
			{
				RegisterTypes(splash);

				Assert.Empty(StudioPluginManager.Resolve<Garletor.TranslationStudio.Editor.IRecentDocumentsManager>().Documents);
				using (var page = StudioPluginManager.Resolve<Garletor.Desktop.Platform.Wizard.Interfaces.IJobWizardPageControl>().Control)
				{
					Assert.IsAssignableFrom<System.Windows.Forms.Control>(page);
				}
				using (var dialog = StudioPluginManager.Resolve<IConsoleDialogFactory>().CreateConsoleDialog("/help  Shows this text."))
				{
					Assert.Equal("/help  Shows this text.", dialog.Message);
				}
			}
		}

		/// <summary>
		/// Behind the licence check, the studio's start runs the start-up actions before it initialises the main window
		/// and tells that it was made: the language cloud's mapping start-up (320) then loads the cloud's language codes
		/// once the window's licence is activated. The window's own start needs WPF, which Mono lacks; there the test
		/// tells that the window was made, as the start does next.
		/// </summary>
		[Fact]
		public void BehindTheLicenceTheStartUpActionsActOnTheMainWindow()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				var studio = container.GetInstance<IStudio>();
				var commandLine = container.GetInstance<Garletor.Desktop.Platform.Implementation.ICommandLineParsingService>();
				commandLine.ParseCommandLine(null, "TelvoDex.exe", out var arguments, out _);
				// Start-up actions whose classes carry WPF types don't load under Mono; the language cloud's does.
				var startupActions = (IList<IStudioStartupAction>)container.GetAllInstancesFor<IStudioStartupAction>();
				var mapping = Enumerable.Range(0, startupActions.Count).Select(i =>
				{
					try { return startupActions[i]; }
					catch (Exception e) when (e.GetBaseException() is TypeLoadException || e.GetBaseException() is FileNotFoundException) { return null; }
				}).Single(action => action?.GetType().Name == "LanguageCloudMappingStartup");

				try
				{
					studio.GetType().GetMethod("Open", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(studio, new object[] { commandLine, arguments, new[] { mapping } });
				}
				catch (TargetInvocationException e) when (e.GetBaseException() is FileNotFoundException missing && missing.FileName.StartsWith("Presentation"))
				{
					((EventHandler)studio.GetType().GetField("WindowCreated", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(studio))?.Invoke(studio, EventArgs.Empty);
				}
				var window = container.GetInstance<IStudioWindow>();
				window.GetType().GetMethod("RaiseLicenseActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);

				var loading = (System.Threading.Tasks.Task)mapping.GetType().GetField("_runningTaskForUnitTests", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mapping);
				Assert.NotNull(loading);
				Assert.True(loading.Wait(TimeSpan.FromMinutes(1)));
			}
		}

		/// <summary>
		/// The connectivity watcher the launcher asks at start (320's, one for the program) tells the user the
		/// machine's state: back online (a notice the user may dismiss) when a network other than the loopback is
		/// up, else offline, with the retry action.
		/// </summary>
		[Fact]
		public void TheConnectivityWatcherTellsWhetherTheMachineIsOnline()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				var watcher = container.GetInstance<IConnectivityWatcher>();
				Assert.Same(watcher, container.GetInstance<IConnectivityWatcher>());
				var shown = new List<INotification>();
				container.GetInstance<IEventAggregator>().GetEvent<AddGroupNotificationEvent>().Subscribe(e => shown.AddRange(e.Group.Notifications));

				watcher.CheckConnectivity();

				var online = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
					&& n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
				var notification = Assert.Single(shown);
				Assert.Equal(online, notification.AllowsUserToDismiss);
				Assert.Equal(!online, notification.IsActionVisible);
			}
		}

		/// <summary>
		/// When the main window starts, it binds the plug-ins' classes to the program's own actions their ids name
		/// (329's SaveDocumentAction to the editor's "SaveDocument"), through the program's plug-in registry, each of
		/// them to an action the program has.
		/// </summary>
		[Fact]
		public void ThePlugInsBoundActionsAreTheProgramsOwnActions()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				// The plug-ins of the program's folder in a registry that makes their objects through the program's
				// container, as the studio's start builds it (its plug-in loader would ask about faulty plug-ins in dialogs).
				typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Garletor.Tests.Programs.Bin);
				typeof(StudioPluginManager).GetProperty("PluginRegistry").SetValue(null, null);
				StudioPluginManager.SetPluginRegistryAtAPI(container);

				// As the window's start binds them, before it binds its views' controllers.
				ExtensionsFactory.Create<Garletor.Desktop.IntegrationApi.Extensions.Internal.BindActionAttribute, Garletor.Desktop.Platform.CommandBars.IAction>();

				var actions = container.GetInstance<Garletor.Desktop.Platform.CommandBars.IActionService>();
				var bound = ExtensionsRepository.Instance.LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.SaveDocumentAction);
				Assert.Same(actions.GetAction("SaveDocument"), bound.Instance);
				Assert.All(StudioPluginManager.PluginRegistry.GetExtensionPoint<Garletor.Desktop.IntegrationApi.Extensions.Internal.BindActionAttribute>().Extensions,
					extension => Assert.NotNull(ExtensionsRepository.Instance.LastOrDefault(item => item.Extension == extension)));
			}
		}

		/// <summary>
		/// The editor's module (319) registers the update from external review and from a reviewed target file among
		/// the container's actions; with no document open the update from external review offers nothing to update.
		/// </summary>
		[Fact]
		public void TheEditorsActionsIncludeTheUpdatesFromReview()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				// Actions whose classes carry WPF types (or types over them) don't load under Mono; the others are made one by one.
				var actions = (IList<Garletor.Desktop.Platform.CommandBars.IAction>)container.GetAllInstancesFor<Garletor.Desktop.Platform.CommandBars.IAction>();
				var types = new List<string>();
				for (var i = 0; i < actions.Count; i++)
				{
					try { types.Add(actions[i].GetType().Name); }
					catch (Exception e) when (e.GetBaseException() is TypeLoadException || e.GetBaseException() is FileNotFoundException) { }
				}
				Assert.Contains("UpdateFromExternalReviewAction", types);
				Assert.Contains("UpdateFromReviewedTargetFileAction", types);

				var update = container.GetInstance<Garletor.Desktop.Platform.CommandBars.IActionService>().GetAction("EditorView.UpdateFromExternalReviewAction");
				Assert.False(update.Enabled);
			}
		}

		/// <summary>
		/// The plug-ins' new project action (329's) is the project manager's (325), bound by its id when the window starts.
		/// </summary>
		[Fact]
		public void ThePlugInsNewProjectActionIsTheProjectManagers()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Garletor.Tests.Programs.Bin);
				typeof(StudioPluginManager).GetProperty("PluginRegistry").SetValue(null, null);
				StudioPluginManager.SetPluginRegistryAtAPI(container);

				ExtensionsFactory.Create<Garletor.Desktop.IntegrationApi.Extensions.Internal.BindActionAttribute, Garletor.Desktop.Platform.CommandBars.IAction>();

				var actions = container.GetInstance<Garletor.Desktop.Platform.CommandBars.IActionService>();
				var newProject = ExtensionsRepository.Instance.LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.NewProjectAction);
				Assert.Same(actions.GetAction("NewProjectAction"), newProject.Instance);
				Assert.Equal("Garletor.TranslationStudio.ProjectManagement", newProject.Instance.GetType().Assembly.GetName().Name);
			}
		}

		/// <summary>
		/// The plug-ins' open project actions (329's AddProjectAction and OpenProjectAction) are the project manager's open
		/// project and open from list actions (325), bound by their ids when the window starts; the module registers the
		/// projects view the second works in.
		/// </summary>
		[Fact]
		public void ThePlugInsOpenProjectActionsAreTheProjectManagers()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Garletor.Tests.Programs.Bin);
				typeof(StudioPluginManager).GetProperty("PluginRegistry").SetValue(null, null);
				StudioPluginManager.SetPluginRegistryAtAPI(container);

				ExtensionsFactory.Create<Garletor.Desktop.IntegrationApi.Extensions.Internal.BindActionAttribute, Garletor.Desktop.Platform.CommandBars.IAction>();

				var actions = container.GetInstance<Garletor.Desktop.Platform.CommandBars.IActionService>();
				var open = ExtensionsRepository.Instance.LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.AddProjectAction);
				Assert.Same(actions.GetAction("OpenProjectAction"), open.Instance);
				var openFromList = ExtensionsRepository.Instance.LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.OpenProjectAction);
				Assert.Same(actions.GetAction("OpenProjectFromListAction"), openFromList.Instance);
				Assert.Equal("Garletor.TranslationStudio.ProjectManagement", openFromList.Instance.GetType().Assembly.GetName().Name);
				Assert.Contains(container.GetAllInstancesFor<IView>(), view => view.Id == "ProjectsView");
			}
		}

		/// <summary>
		/// The plug-ins' return package action (329's) is the packaging's (321), which its module registers, bound by
		/// its id when the window starts.
		/// </summary>
		[Fact]
		public void ThePlugInsReturnPackageActionIsThePackagings()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Garletor.Tests.Programs.Bin);
				typeof(StudioPluginManager).GetProperty("PluginRegistry").SetValue(null, null);
				StudioPluginManager.SetPluginRegistryAtAPI(container);

				ExtensionsFactory.Create<Garletor.Desktop.IntegrationApi.Extensions.Internal.BindActionAttribute, Garletor.Desktop.Platform.CommandBars.IAction>();

				var actions = container.GetInstance<Garletor.Desktop.Platform.CommandBars.IActionService>();
				var returnPackage = ExtensionsRepository.Instance.LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.CreateReturnPackageFromProjectAction);
				Assert.Same(actions.GetAction("CreateReturnPackageFromProjectAction"), returnPackage.Instance);
				Assert.Equal("Garletor.TranslationStudio.Packaging", returnPackage.Instance.GetType().Assembly.GetName().Name);
			}
		}

		/// <summary>
		/// The plug-ins' cloud action (329's LanguageCloudAction) is the project manager's (325), which opens the cloud's
		/// page at the address the cloud settings give, bound by its id when the window starts.
		/// </summary>
		[Fact]
		public void ThePlugInsCloudActionIsTheProjectManagers()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Garletor.Tests.Programs.Bin);
				typeof(StudioPluginManager).GetProperty("PluginRegistry").SetValue(null, null);
				StudioPluginManager.SetPluginRegistryAtAPI(container);

				ExtensionsFactory.Create<Garletor.Desktop.IntegrationApi.Extensions.Internal.BindActionAttribute, Garletor.Desktop.Platform.CommandBars.IAction>();

				var actions = container.GetInstance<Garletor.Desktop.Platform.CommandBars.IActionService>();
				var cloud = ExtensionsRepository.Instance.LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.LanguageCloudAction);
				Assert.Same(actions.GetAction("LanguageCloudAction"), cloud.Instance);
				Assert.Equal("Garletor.TranslationStudio.ProjectManagement", cloud.Instance.GetType().Assembly.GetName().Name);
			}
		}

		/// <summary>
		/// Once the window is up, the start-up actions run the plug-ins' application initializers: the AI provider's
		/// (079) sets up its log file.
		/// </summary>
		[Fact]
		public void TheStartUpActionsRunThePlugInsApplicationInitializers()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Garletor.Tests.Programs.Bin);
				typeof(StudioPluginManager).GetProperty("PluginRegistry").SetValue(null, null);
				StudioPluginManager.SetPluginRegistryAtAPI(container);

				// The start-up action 329's module registers, made by the container as the launcher makes them all (the
				// others are not made here: some carry WPF types that Mono doesn't load).
				((IStudioStartupAction)container.GetInstance(typeof(Garletor.TranslationStudioAutomation.IntegrationApi.Internal.ApplicationInitializersStartupAction))).Execute();

				var logManager = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "NLog").GetType("NLog.LogManager");
				var configuration = logManager.GetProperty("Configuration").GetValue(null);
				var targets = (System.Collections.IEnumerable)configuration.GetType().GetProperty("AllTargets").GetValue(configuration);
				Assert.Contains(targets.Cast<object>(), t => (string)t.GetType().GetProperty("Name").GetValue(t) == "OpenAI.Provider");
			}
		}

		/// <summary>
		/// The start page's Passolo action (328's, which the Home ribbon shows by its id): with no edition installed on
		/// this machine it is disabled, and run, it tells the user so in a message box whose link leads to the tool.
		/// </summary>
		[Fact]
		public void ThePassoloActionLinksToTheToolWhenNoEditionIsInstalled()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				var metaData = container.GetAllInstancesFor<IActionMetaData>().Single(a => a.Id == "LaunchPassoloAction");
				var action = (Garletor.Desktop.Platform.CommandBars.AbstractAction)container.GetInstance(metaData.ActionType);
				Assert.False(action.Enabled);

				System.Windows.Forms.Form shown = null;
				using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
				{
					timer.Tick += (sender, e) =>
					{
						shown = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(form => form.Modal);
						if (shown != null)
						{
							timer.Stop();
							shown.Close();
						}
					};
					timer.Start();
					action.Execute();
				}

				Assert.Equal("MessageBoxWithClickableLink", shown.GetType().Name);
				var strings = new System.Resources.ResourceManager("Garletor.TranslationStudio.UI.StringResources", shown.GetType().Assembly);
				var link = Assert.Single(shown.Controls.OfType<System.Windows.Forms.LinkLabel>());
				Assert.Equal(strings.GetString("LaunchPassoloAction_NotInstalledLink"), link.Text);
				Assert.Contains(shown.Controls.OfType<System.Windows.Forms.Label>(), label => label.Text == strings.GetString("LaunchPassoloAction_NotInstalled"));
			}
		}

		/// <summary>
		/// The start page's new project (328's wizard presenter, over the splash project actions the modules register)
		/// runs 325's local project action; the licence allows no project creation, so instead of the wizard the user is
		/// told so, and the files chosen on the page are let go.
		/// </summary>
		[Fact]
		public void TheStartPagesNewProjectRunsTheLocalProjectActionBehindTheLicence()
		{
			using (var splash = new SplashScreen())
			{
				var presenter = RegisterTypes(splash).GetInstance<IProjectWizardPresenter>();
				presenter.Files.Add(new Garletor.TranslationStudio.UI.Start.Splash.ExistingFile("/tmp/chosen.docx", null));

				string shown = null;
				using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
				{
					timer.Tick += (sender, e) =>
					{
						var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(form => form.Modal);
						if (box != null)
						{
							timer.Stop();
							// Mono's message box draws its text; it keeps it in this field.
							shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
							box.Close();
						}
					};
					timer.Start();
					presenter.NewProject();
				}

				Assert.Equal(Garletor.TranslationStudio.Common.StringResources.Licensing_CannotCreateProject, shown);
				Assert.Empty(presenter.Files);
			}
		}

		/// <summary>
		/// Plug-ins reach the program through the integration API's application (329's TelvoDex): once the studio has
		/// made its window, the window's service context holds the program's project management service, and a
		/// plug-in's request to refresh the projects reaches it through the application's relay. The user's projects
		/// are kept in a folder of the test's own.
		/// </summary>
		[Fact]
		public void APlugInsRefreshOfTheProjectsReachesTheProgramThroughItsApplication()
		{
			using (var splash = new SplashScreen())
			{
				var container = RegisterTypes(splash);
				var projectApi = new Garletor.ProjectApi.Implementation.ApplicationRepository(null, Path.Combine(Garletor.Versioning.VersionedPaths.UserAppDataPath, "ProjectApi.xml"));
				projectApi.AddProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = Path.Combine(Garletor.Versioning.VersionedPaths.UserAppDataPath, "Projects"), UserId = Environment.UserName });
				projectApi.Save();
				var studio = container.GetInstance<IStudio>();
				StudioPlatform.Studio = studio;
				studio.GetType().GetField("_activeWindow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(studio, container.GetInstance<IStudioWindow>());
				((EventHandler)studio.GetType().GetField("WindowCreated", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(studio))(studio, EventArgs.Empty);
				var projectManagement = container.GetInstance<IProjectManagementService>();
				Assert.Same(projectManagement, studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>());
				var refreshed = 0;
				projectManagement.ProjectsChanged += (sender, e) => refreshed++;

				Assert.NotNull(Garletor.TranslationStudioAutomation.IntegrationApi.TelvoDex.Application);
				container.GetInstance<IEventAggregator>().Publish(new Garletor.TranslationStudioAutomation.IntegrationApi.Events.RefreshProjectsEvent());

				Assert.Equal(1, refreshed);
				StudioPlatform.Studio = null;
			}
		}

		/// <summary>
		/// TellMe (395's module) finds the actions the TellMe providers offer (081's commands, from their data file)
		/// by their words, once the studio has loaded its plug-ins and made its window.
		/// </summary>
		[Fact]
		public void TellMeFindsAProvidersActionByItsWords()
		{
			using (var splash = new SplashScreen())
			{
				var container = StartTellMe(splash);

				var tellMe = container.GetInstance<Garletor.TellMe.ProviderApi.ISearchDataProvider>();
				var action = Assert.Single(tellMe.SearchForSuggestion("batch tas"));
				Assert.Equal("Batch Tasks", action.Name);
				Assert.Empty(tellMe.SearchForSuggestion("options"));
			}
		}

		/// <summary>
		/// The AI provider's TellMe provider (079), found among the plug-ins, offers its settings by their words.
		/// </summary>
		[Fact]
		public void TellMeFindsTheAIProvidersSettingsByTheirWords()
		{
			using (var splash = new SplashScreen())
			{
				var container = StartTellMe(splash);

				var tellMe = container.GetInstance<Garletor.TellMe.ProviderApi.ISearchDataProvider>();
				Assert.Contains(tellMe.SearchForSuggestion("copilot"), action => action.Name == "OpenAI converts text from one human language into another language. Settings");
			}
		}

		/// <summary>
		/// The editor view's AI assistant part (319) fills its view model through its initializer, which the program's
		/// container makes with the AI companion manager (315) the editor's module registers. The initializer's drawing
		/// services hold WPF types, which Mono lacks, so the container builds its construction and doesn't run it.
		/// </summary>
		[Fact]
		public void TheAIAssistantsInitializerIsMadeWithTheProgramsCompanionManager()
		{
			using (var splash = new SplashScreen())
			{
				var container = StartTellMe(splash);
				var simpleInjector = (SimpleInjector.Container)container.GetType().GetField("_container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(container);

				var initializer = simpleInjector.GetRegistration(typeof(Garletor.TranslationStudio.Editor.AIAssistant.ViewModel.IAICompanionInitializer)).BuildExpression();

				Assert.Contains("value(" + typeof(AICompanionManager).FullName + ")", initializer.ToString());
			}
		}

		/// <summary>
		/// The AI provider's companion (079), found by the program's AI companion manager (315) among the plug-ins, asks
		/// the server its connection names (a local one here) for a segment and answers with the server's translation as
		/// the target's inserted change. The answer is kept for the editor's active document (the editor as 329's TelvoDex
		/// application gives it): with none open, a later visit of the segment asks nothing and gets nothing.
		/// </summary>
		[Fact]
		public void TheAIAssistantAnswersASearchAndKeepsTheAnswerForTheEditorsActiveDocument()
		{
			var chat = new JObject { ["choices"] = new JArray(new JObject { ["message"] = new JObject { ["role"] = "assistant",
				["content"] = "{\"TransUnits\":[{\"Translation\":\"Drucker laden\",\"Comment\":\"\"}]}" } }) };
			using (var splash = new SplashScreen())
			using (var server = new Garletor.Cloud.Tests.FakeServer(chat.ToString()))
			{
				var container = StartTellMe(splash);
				Assert.NotNull(Garletor.TranslationStudioAutomation.IntegrationApi.TelvoDex.Application);
				var configuration = OpenAI.Provider.Services.OpenAIConfigurationManagerSingletonFactory.Instance;
				configuration.Configuration.Connections = new List<ModelConnection>
				{
					new ModelConnection { Id = "c-ai", Name = "local", Provider = "OpenAI", Endpoint = server.Url + "v1/chat/completions",
						ApiKey = "k-1", Model = "gpt-x", ModelType = "Chat Completions", Temperature = 0 },
				};
				configuration.AIProviderSettings.Prompts = new List<ModelPrompt> { new ModelPrompt { Id = "p-ai", Name = "Translate", SystemText = "Translate [SOURCE_LANGUAGE] into [TARGET_LANGUAGE].", Text = "Keep the tags." } };
				configuration.AIProviderSettings.UseCachedResults = true;
				configuration.AIProviderSettings.UseTerminologyProvider = false;
				configuration.AIProviderSettings.AutoTranslate = false;
				var companion = container.GetInstance<IAICompanionManager>().GetAICompanions().Single();

				var asked = Search(companion, SearchTriggerSource.Search);
				var visited = Search(companion, SearchTriggerSource.Navigation);

				Assert.Contains("user: Source: Load the printer", JObject.Parse(Assert.Single(server.Requests).Body)["messages"].Select(m => m["role"] + ": " + m["content"]));
				var suggested = (core.Segment)asked.ResultWithRevisions.Files.Single().ParagraphUnits.Single().Target.Children.Single();
				var inserted = Assert.IsType<core.RevisionContainer>(suggested.Children.Single());
				Assert.Equal(core.RevisionType.Insert, inserted.RevisionType);
				Assert.Equal("Drucker laden", ((core.TextMarkup)inserted.Children.Single()).Text);
				Assert.Empty(visited.ResultWithRevisions.Files.Single().ParagraphUnits);
			}
		}

		/// <summary>The companion asked for "Load the printer", its target empty.</summary>
		private static AISearchResult Search(IAICompanion companion, SearchTriggerSource trigger)
		{
			var source = new core.Segment("1") { Id = "s1" };
			source.Add(new core.TextMarkup("Load the printer"));
			var target = new core.Segment("1") { Id = "s2" };
			var file = new core.File("f1");
			file.ParagraphUnits.Add(new core.ParagraphUnit("pu1", new core.Paragraph { Id = "p1", Children = { source } }, new core.Paragraph { Id = "p2", Children = { target } }));
			var fragment = new core.Fragment
			{
				DocumentId = "doc", Index = 1, SourceLanguageCode = "en-US", TargetLanguageCode = "de-DE",
				SourceContent = source, TargetContent = target, Skeleton = file.Skeleton,
			};
			return System.Threading.Tasks.Task.Run(() => companion.SearchAsync(new AISearchParams
			{
				Prompt = new Prompt { Id = "p-ai" }, Connection = new Connection { Id = "c-ai" }, SegmentPair = fragment, TriggerSource = trigger,
			})).Result;
		}

		/// <summary>
		/// The TellMe box (396) on the ribbon: as it opens it takes the studio's search, lists the actions found by the
		/// words typed that can run (the batch tasks' command is in no built part, so it is left out) and runs the
		/// chosen one through the studio's actions. The about window is WPF, so the run is stopped before it shows.
		/// </summary>
		[Fact]
		public void TheTellMeBoxFindsAnActionByItsWordsAndRunsIt()
		{
			using (var splash = new SplashScreen())
			{
				var container = StartTellMe(splash);
				var actionService = container.GetInstance<Garletor.Desktop.Platform.CommandBars.IActionService>();
				var run = new List<string>();
				actionService.GetType().GetEvent("BeforeActionExecuted").AddEventHandler(actionService,
					new EventHandler<Garletor.Desktop.Platform.CommandBars.ActionExecutionCancelEventArgs>((sender, e) => { run.Add(e.Action.Id); e.Cancel = true; }));
				var tellMe = (Garletor.Desktop.Platform.CommandBars.IActionWithPopup)actionService.GetAction("TellMeCommandBarAction");

				tellMe.OnShowingPopup();
				var box = (MideLix.TellMe.UI.TellMeControl)tellMe.PopupControl.Control;
				box.Search("version");
				Assert.Equal("About", Assert.Single(box.Suggestions).Name);
				Assert.Empty(run);
				tellMe.Execute();

				Assert.Equal(new[] { "about" }, run);
				Assert.Empty(box.Suggestions);
			}
		}

		/// <summary>
		/// A call the server refuses for want of a licence, however deep in the exceptions it lies, is shown with the
		/// common layer's message and its details (318's filter, found by the platform's exception display filters).
		/// </summary>
		[Fact]
		public void AServerLicenceFaultIsShownWithTheProgramsMessage()
		{
			using (var splash = new SplashScreen())
			{
				var filters = RegisterTypes(splash).GetInstance<Garletor.Platform.Interfaces.ExceptionHandling.IExceptionDisplayFilterManager>();
				var info = filters.GetExceptionDisplayInfo(new InvalidOperationException("The call failed.",
					new Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Licensing.LicensingException("No licence.")));
				Assert.Equal(Garletor.TranslationStudio.Common.StringResources.ServerLicensingException_General, info.DisplayMessage);
				Assert.True(info.ShowExceptionDetails);
			}
		}

		/// <summary>
		/// Mono stops the start at the theme manager before the later modules' services start: the TellMe discovery's
		/// start as the bootstrapper makes it, the plug-ins loaded from the test's folder, the studio's window made.
		/// </summary>
		private static IContainer StartTellMe(ISplashScreen splash)
		{
			var container = RegisterTypes(splash);
			new MideLix.TellMe.Discovery.TellMeDiscoveryModule().StartServices(container);
			typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Garletor.Tests.Programs.Bin);
			typeof(StudioPluginManager).GetProperty("PluginRegistry").SetValue(null, null);
			StudioPluginManager.SetPluginRegistryAtAPI(container);
			// The studio makes its window the active one and tells that it was made.
			var studio = container.GetInstance<IStudio>();
			studio.GetType().GetField("_activeWindow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(studio, container.GetInstance<IStudioWindow>());
			((EventHandler)studio.GetType().GetField("WindowCreated", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(studio))(studio, EventArgs.Empty);
			return container;
		}
	}
}
