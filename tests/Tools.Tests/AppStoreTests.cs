using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using System.Threading.Tasks;
using Garletor.AppStoreIntegration;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Versioning;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using Xunit;

namespace Garletor.Tools.Tests
{
    /// <summary>
    /// The app store client as its module joins it, against a small store on this machine: the store lists
    /// a free and a paid plug-in, serves the free one's package and, as its billing side answers unpaid,
    /// refuses the paid one's (402 Payment Required).
    /// </summary>
    public class AppStoreTests : IDisposable
    {
        readonly string userData = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        readonly HttpListener store = new HttpListener();
        readonly byte[] freePackage = Encoding.ASCII.GetBytes("free plug-in package");
        string storeUrl;

        public void Dispose()
        {
            store.Close();
            PointAppStoreAt(null);
            Directory.Delete(userData, true);
        }

        void StartStore()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            storeUrl = "http://127.0.0.1:" + port;
            store.Prefixes.Add(storeUrl + "/");
            store.Start();
            Task.Run(() =>
            {
                while (store.IsListening)
                {
                    HttpListenerContext context;
                    try { context = store.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                    Answer(context);
                }
            });
        }

        string Plugin(int id, string name, bool paidFor) =>
            "{\"Id\":\"" + id + "\",\"Name\":\"" + name + "\",\"Description\":\"" + name + " plug-in\",\"PaidFor\":" + (paidFor ? "true" : "false") +
            ",\"DownloadUrl\":\"" + storeUrl + "/download/" + name + "\",\"categories\":[1]" +
            ",\"Versions\":[{\"VersionId\":\"" + id + "1\",\"VersionNumber\":\"1.0.0\",\"AppHasStudioPluginInstaller\":true,\"GarletorHosted\":true}]}";

        void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            var path = context.Request.Url.AbsolutePath;
            byte[] body = new byte[0];
            if (path == "/plugins")
                body = Encoding.UTF8.GetBytes("{\"apiVersion\":\"2.0.0\",\"value\":[" + Plugin(1, "Free", false) + "," + Plugin(2, "Paid", true) +
                                              "],\"categories\":[{\"Id\":1,\"Name\":\"Terminology\"}]}");
            else if (path == "/categories")
                body = Encoding.UTF8.GetBytes("[{\"Id\":1,\"Name\":\"Terminology\"}]");
            else if (path == "/download/Free")
            {
                response.AddHeader("Content-Disposition", "attachment; filename=Free.sdlplugin");
                body = freePackage;
            }
            else if (path == "/download/Paid")
                response.StatusCode = 402;
            else if (path != "/Increment")
                response.StatusCode = 404;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        /// <summary>
        /// The program's setting for the store: the AppStoreConfiguration section of its configuration file
        /// (here the test assembly's); null takes the section out again.
        /// </summary>
        static void PointAppStoreAt(string url)
        {
            var file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            var config = XDocument.Load(file);
            var sections = config.Root.Element("configSections");
            sections?.Elements("section").Where(e => (string)e.Attribute("name") == "AppStoreConfiguration").Remove();
            config.Root.Elements("AppStoreConfiguration").Remove();
            if (url == null && sections?.HasElements == false)
                sections.Remove();
            if (url != null)
            {
                if (sections == null)
                    config.Root.AddFirst(sections = new XElement("configSections"));
                sections.Add(new XElement("section", new XAttribute("name", "AppStoreConfiguration"),
                    new XAttribute("type", typeof(AppStoreConfiguration).AssemblyQualifiedName)));
                config.Root.Add(new XElement("AppStoreConfiguration", new XAttribute("GARLETORAppStoreUrl", url), new XAttribute("GarletorAppStoreServiceUrl", url)));
            }
            config.Save(file);
        }

        /// <summary>The module's registrations over the platform's services, as the program's container holds them.</summary>
        private static IContainer Module()
        {
            IContainer container = new Garletor.Desktop.Platform.DI.SimpleInjectorContainerWrapper();
            container.Register<ILoggerFactory>(() => NullLoggerFactory.Instance, Lifestyle.Singleton);
            container.Register<INetworkConnectivity, NetworkConnectivity>(Lifestyle.Singleton);
            container.Register<IStudioVersionService, StudioVersionService>(Lifestyle.Singleton);
            container.Register<IFile, FileWrapper>(Lifestyle.Singleton);
            container.Register<IDirectory, DirectoryWrapper>(Lifestyle.Singleton);
            container.Register<IPath, PathWrapper>(Lifestyle.Singleton);
            container.Register(() => new Mock<ILanguageCloudService> { DefaultValue = DefaultValue.Mock }.Object, Lifestyle.Singleton);
            new AppStoreIntegrationModule().Initialize(container);
            return container;
        }

        [Fact]
        public void TheModuleOffersTheActionThatOpensTheStoreWindow()
        {
            var metadata = Module().GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().Single(m => m.Id == "garletorOpenExchange");
            Assert.Equal(typeof(AppStoreIntegrationRibbonAction), metadata.ActionType);
        }

        [Fact]
        public void SavingThePrivateStoreListKeepsItAndTellsTheListeners()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userData);
            var settingsService = Module().GetInstance<ISettingsService>();
            int raised = 0;
            settingsService.RepositorySettingsOptionsRaised += () => raised++;

            var settings = settingsService.LoadSettings();
            settings.PrivateRepositoryList = new[] { new PrivateRepository { Name = "Team", Url = "http://localhost/team" } };
            settingsService.SaveRepositoryOptions(settings, isPrivateRepo: true);

            Assert.Equal(1, raised);
            Assert.Equal("Team http://localhost/team", string.Join(";", settingsService.LoadSettings().PrivateRepositoryList.Select(r => r.Name + " " + r.Url)));
        }

        /// <summary>
        /// The store window's resources tab (ResourceInfoView) shows its view model's filtered resources; a search keeps
        /// those whose title or description holds it, and a resource opens in the browser.
        /// </summary>
        [Fact]
        public void TheResourcesTabFiltersItsResourcesAndOpensOneInTheBrowser()
        {
            var processStarter = new Mock<Garletor.Desktop.Platform.Services.IProcessStarter>();
            var resources = new Garletor.AppStoreIntegration.ViewModel.ResourceInfoViewModel(processStarter.Object);
            Assert.Equal(4, resources.FilteredResources.Count);

            resources.SearchQuery = "DEVELOPERS";
            var developers = Assert.Single(resources.FilteredResources);
            Assert.Equal(Garletor.AppStoreIntegration.StringResources.ResourceTab_DALDAVELDevelopers_Title, developers.Title);
            resources.SearchQuery = "";
            Assert.Equal(4, resources.FilteredResources.Count);

            resources.NavigateToResourceCommand.Execute(developers);
            processStarter.Verify(starter => starter.StartBrowser("https://developers.example/"));
        }

        /// <summary>
        /// A store tab's filters (FilterView over its view model): a category or price checked is a filter selected,
        /// and clearing them empties the selection, the search and sorts by name again.
        /// </summary>
        [Fact]
        public void TheStoreFiltersSelectWhatIsCheckedAndClearToTheirStart()
        {
            var pluginService = new Mock<IPluginService>();
            pluginService.Setup(service => service.Categories).Returns(new System.Collections.Generic.List<CategoryDetails> { new CategoryDetails { Name = "Terminology" } });
            var filters = new Garletor.AppStoreIntegration.ViewModel.FilterViewModel(pluginService.Object);
            int changed = 0;
            filters.FiltersChanged += (sender, e) => changed++;

            filters.Categories.Single().IsSelected = true;
            filters.Pricing.First().IsSelected = true;
            filters.SelectedSortOption = filters.SortOptions.Last();
            filters.FilterQuery = "term";
            Assert.Equal(new[] { "Terminology", filters.Pricing.First().Name }, filters.FiltersSelection.Select(filter => filter.ToString()));
            Assert.Equal(2, changed);

            filters.ClearSelectedFiltersCommand.Execute(null);
            Assert.Empty(filters.FiltersSelection);
            Assert.False(filters.Categories.Single().IsSelected);
            Assert.Equal(filters.SortOptions.First(), filters.SelectedSortOption);
            Assert.Equal("", filters.FilterQuery);
        }

        /// <summary>
        /// When the studio window is first activated, the start-up action refreshes the store list from the store the
        /// settings name; the store window's store tab (AppStoreViewModel, as MainViewModel makes it over the plug-in
        /// service's official plug-ins) then lists the store's plug-ins by name, each with its price.
        /// </summary>
        [Fact]
        public async Task TheStoreTabListsThePluginsOfTheStoreTheSettingsName()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userData);
            StartStore();
            PointAppStoreAt(storeUrl);
            IContainer container = Module();
            container.Register(() => new Mock<Garletor.Platform.Interfaces.Threading.IJoinableTaskFactory>().Object);
            container.Register(() => new Mock<Garletor.Desktop.Platform.Services.IMessageService>().Object);
            container.Register(() => new Mock<Garletor.Desktop.Platform.Services.IEventAggregator>().Object);
            container.Register(() => new Mock<IStudio>().Object);
            container.Register<ILogger<Garletor.AppStoreIntegration.Notifications.NotificationService>>(() => NullLogger<Garletor.AppStoreIntegration.Notifications.NotificationService>.Instance);
            container.Register<ILogger<Garletor.AppStoreIntegration.Integration.AppStoreIntegrationInitializer>>(() => NullLogger<Garletor.AppStoreIntegration.Integration.AppStoreIntegrationInitializer>.Instance);
            var window = new Mock<IStudioWindow>();
            container.Register(() => window.Object);

            var integration = container.GetInstance<IAppStoreIntegration>();
            var refreshed = new TaskCompletionSource<bool>();
            integration.PluginService.PluginsListRefreshed += (sender, e) => refreshed.TrySetResult(true);
            foreach (var startupAction in container.GetAllInstancesFor<Garletor.Platform.Interfaces.IStudioStartupAction>())
                startupAction.Execute();
            window.Raise(w => w.Activated += null, EventArgs.Empty);
            Assert.Same(refreshed.Task, await Task.WhenAny(refreshed.Task, Task.Delay(30000)));

            var storeTab = new Garletor.AppStoreIntegration.ViewModel.AppStoreViewModel(integration, integration.PluginService.OfficialPlugins);
            Assert.Equal(new[] { "Free " + Garletor.AppStoreIntegration.StringResources.PaymentFree, "Paid " + Garletor.AppStoreIntegration.StringResources.PaymentPaid },
                storeTab.PagedPlugins.Select(plugin => plugin.Name + " " + plugin.Pricing));
        }

        [Fact]
        public async Task TheStoreClientListsCategoriesDownloadsAFreePluginAndIsRefusedAPaidOne()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userData);
            StartStore();
            PointAppStoreAt(storeUrl);

            IContainer container = Module();
            var connecter = container.GetInstance<IRepositoryConnecter>();
            var management = container.GetInstance<IPluginManagementService>();

            Assert.Equal("Terminology", Assert.Single(await connecter.GetCategoriesAsync()).Name);

            // The installer's steps for a plug-in package: download it, then save it where the plug-in framework unpacks packages.
            var free = await connecter.DownloadPluginFromAppStoreAsync("Free", storeUrl + "/download/Free");
            Assert.Equal("Free.sdlplugin", free.FileName);
            var packagePath = management.BuildPluginFilePath(true, "Free", free.FileName);
            await management.SavePluginAsync(packagePath, free.RawData);
            var packages = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                new StudioVersionService().GetStudioVersion().PluginPackagePath);
            Assert.Equal(freePackage, File.ReadAllBytes(Path.Combine(packages, "Free.sdlplugin")));

            Assert.Null(await connecter.DownloadPluginFromAppStoreAsync("Paid", storeUrl + "/download/Paid"));
        }

        static Plugin StorePlugin(string name, params string[] versionsAndDates) =>
            JsonConvert.DeserializeObject<Plugin>("{\"Id\":\"1\",\"Name\":\"" + name + "\",\"categories\":[1],\"Versions\":[" +
                string.Join(",", Enumerable.Range(0, versionsAndDates.Length / 2).Select(i =>
                    "{\"VersionNumber\":\"" + versionsAndDates[2 * i] + "\",\"PublishedAt\":\"" + versionsAndDates[2 * i + 1] + "\",\"AppHasStudioPluginInstaller\":true}")) + "]}");

        /// <summary>
        /// A store plug-in's versions are listed newest first by number (10.0.0 above 9.0.0), and a plug-in the store
        /// gives no creation date is dated from its first version, while its last update stays the newest version's.
        /// </summary>
        [Fact]
        public void AStorePluginListsItsVersionsNewestFirstAndIsDatedFromItsFirstVersion()
        {
            var plugin = StorePlugin("Glossary", "9.0.0", "2020-01-01T00:00:00", "10.0.0", "2021-01-01T00:00:00");
            plugin.Configure(new List<CategoryDetails>());

            Assert.Equal(new[] { "10.0.0", "9.0.0" }, plugin.Versions.Select(version => version.VersionNumber));
            Assert.Equal(new DateTime(2020, 1, 1), plugin.CreatedAt);
            Assert.Equal(new DateTime(2021, 1, 1), plugin.LatestUpdate);
        }

        /// <summary>An installed plug-in whose store version is one number ("2") is offered the update.</summary>
        [Fact]
        public void AnInstalledPluginIsOfferedAStoreVersionOfOneNumber()
        {
            var plugin = StorePlugin("Glossary", "2", "2021-01-01T00:00:00");
            plugin.Configure(new List<CategoryDetails>());
            plugin.PluginManifest = new PluginPackageInfo { PluginName = "Glossary", Version = new Version(1, 0, 0) };

            Assert.True(plugin.CanBeUpdated);
        }

        static Garletor.AppStoreIntegration.Service.PluginService PluginService(Mock<ISettingsService> settings, Mock<IPluginManagementService> management,
            Mock<IRepositoryConnecter> connecter, Mock<IPluginInstallerService> installer) =>
            new Garletor.AppStoreIntegration.Service.PluginService(settings.Object, new Mock<Garletor.Desktop.Platform.Services.IMessageService>().Object,
                NullLoggerFactory.Instance, management.Object, connecter.Object, new Mock<IServiceUtils>().Object,
                new Mock<Garletor.Platform.Interfaces.Threading.IJoinableTaskFactory>().Object, installer.Object);

        /// <summary>Deleting the last installed plug-in takes it off the installed list.</summary>
        [Fact]
        public void DeletingTheLastInstalledPluginEmptiesTheInstalledList()
        {
            var packages = new List<PluginPackageInfo> { new PluginPackageInfo { PluginName = "Glossary", Version = new Version(1, 0, 0) } };
            var management = new Mock<IPluginManagementService>();
            management.Setup(service => service.InstalledPluginsPackageInfo).Returns(packages);
            var installer = new Mock<IPluginInstallerService>();
            installer.Setup(service => service.DeletePlugin(It.IsAny<Plugin>())).Callback<Plugin>(plugin =>
            {
                packages.Clear();
                plugin.UpdatePluginState(PluginState.Deleted);
            });
            var pluginService = PluginService(new Mock<ISettingsService>(), management, new Mock<IRepositoryConnecter>(), installer);

            pluginService.RefreshInstalledPlugins();
            var installed = Assert.Single(pluginService.InstalledPlugins);
            pluginService.DeletePlugin(this, new Garletor.AppStoreIntegration.Helpers.PluginEventArgs(installed));

            Assert.Empty(pluginService.InstalledPlugins);
        }

        /// <summary>
        /// When the private stores' settings change, a store that needs no new load keeps its plug-ins in the list beside
        /// those of the store that is loaded again.
        /// </summary>
        [Fact]
        public async Task APrivateStoreThatNeedsNoLoadKeepsItsPluginsWhenTheSettingsChange()
        {
            var team = new Repository { Name = "Team", Url = "http://127.0.0.1:1/team" };
            var lab = new Repository { Name = "Lab", Url = "http://127.0.0.1:1/lab" };
            team.Configure();
            lab.Configure();
            var settings = new Mock<ISettingsService>();
            settings.Setup(service => service.LoadSettings()).Returns(new Settings { IsPrivateRepositoryChecked = true });
            settings.Setup(service => service.GetPrivateRepositories()).Returns(() => new List<Repository> { team.Clone(), lab.Clone() });
            var connecter = new Mock<IRepositoryConnecter>();
            connecter.Setup(store => store.GetPluginsFromRepositoryAsync(team.Url)).ReturnsAsync(() => new[] { StorePlugin("TeamGlossary") });
            connecter.Setup(store => store.GetPluginsFromRepositoryAsync(lab.Url)).ReturnsAsync(() => new[] { StorePlugin("LabGlossary") });
            var management = new Mock<IPluginManagementService>();
            management.Setup(service => service.InstalledPluginsPackageInfo).Returns(new List<PluginPackageInfo>());
            var pluginService = PluginService(settings, management, connecter, new Mock<IPluginInstallerService>());

            async Task Refresh()
            {
                var refreshed = new TaskCompletionSource<bool>();
                EventHandler done = (sender, e) => refreshed.TrySetResult(true);
                pluginService.PluginsListRefreshed += done;
                settings.Raise(service => service.RepositorySettingsOptionsRaised += null);
                Assert.Same(refreshed.Task, await Task.WhenAny(refreshed.Task, Task.Delay(30000)));
                pluginService.PluginsListRefreshed -= done;
            }

            await Refresh();
            lab.RequiresLoad = true;
            await Refresh();

            Assert.Equal(new[] { "LabGlossary", "TeamGlossary" }, pluginService.PrivatePlugins.Select(plugin => plugin.Name).OrderBy(name => name));
            connecter.Verify(store => store.GetPluginsFromRepositoryAsync(team.Url), Times.Once());
        }
    }
}
