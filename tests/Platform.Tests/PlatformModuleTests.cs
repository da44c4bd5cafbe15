using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.SafeNetRMS;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Licensing;
using Garletor.Desktop.Platform.OS;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Telemetry;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Desktop.Telemetry;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// The platform's module builds the container the application runs on: the services it
    /// registers are joined as their code says, the action service runs actions (by shortcut
    /// too), the command bar registry places them, and the licensing service refuses over the
    /// refusing licensing stand-ins.
    /// </summary>
    public class PlatformModuleTests
    {
        /// <summary>
        /// The module's full registration needs WPF, which Mono lacks, so the container is built
        /// by the module's registration for running without a user interface, and the platform's
        /// action, command bar and notification services are joined to it as the module joins them.
        /// </summary>
        internal static SimpleInjectorContainerWrapper CreateContainer(Action<SimpleInjectorContainerWrapper> register = null)
        {
            var container = new SimpleInjectorContainerWrapper();
            container.InitCollectionRegistration<ICommandLineProcessor>();
            new TelemetryModule(true).Initialize(container);
            new PlatformModule().MinimumAPIFunctionality(container);
            Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.SetContainerAtStudioStart(container);
            container.Register<ISubscriptionLicense>(() => new NoSubscription(), Lifestyle.Singleton);
            container.Register<IInternalUIFactory, RecordingUIFactory>(Lifestyle.Singleton);

            container.Register<IFunctionalityFilter, DefaultFunctionalityFilter>(Lifestyle.Singleton);
            container.Register<IResourceLoggingCommandExecuter<ActionData>>(() => new ResourceLoggingInternalCommandExecuter<ActionData>(
                new SimpleActionExecuter(container.GetInstance<ITelemetryService>()),
                new ProcessResourcesFormatter(container.GetInstance<ILoggerFactory>().CreateLogger<ProcessResourcesFormatter>()),
                container.GetInstance<ILoggerFactory>().CreateLogger<ResourceLoggingInternalCommandExecuter<ActionData>>()), Lifestyle.Singleton);
            container.InitCollectionRegistration<IDynamicActionMetaDataProvider>();
            container.Register<IDynamicActionMetaDataCache, DynamicActionMetaDataCache>(Lifestyle.Singleton);
            container.Register<IActionService, ActionService>(Lifestyle.Singleton);
            container.Register<IActionLocationDescriptorProvider, ActionLocationDescriptorProvider>(Lifestyle.Singleton);
            container.Register<ICommandBarRegistry, CommandBarExtensionRegistry>(Lifestyle.Singleton);
            container.Register<IActionRegistry, ActionsRegistry>(Lifestyle.Singleton);
            container.Register<ICommandBarsUpdater, CommandBarsUpdater>(Lifestyle.Singleton);
            container.Register<INotificationsService, NotificationsService>(Lifestyle.Singleton);
            container.InitCollectionRegistration<IActionMetaData>();
            container.InitCollectionRegistration<IRibbonGroupDescriptor>();
            container.InitCollectionRegistration<IAction>();
            register?.Invoke(container);
            return container;
        }

        [Fact]
        public void ModuleJoinsThePlatformServices()
        {
            {
                // Not disposed: it would dispose the logger factory the tests share.
                var container = CreateContainer(c => c.AppendCollection<IAction, CountingAction>(Lifestyle.Singleton));
                Assert.Equal("FakeMessageService", container.GetInstance<IMessageService>().GetType().Name);
                Assert.Same(container.GetInstance<IEventAggregator>(), container.GetInstance<IEventAggregator>());
                Assert.Equal("StudioLicense", container.GetInstance<IStudioLicense>().GetType().Name);
                Assert.Equal("PluginContainer", container.GetInstance<IPluginContainer>().GetType().Name);

                // The action service finds the container's actions by their ActionAttribute and
                // has the container make them.
                var actions = container.GetInstance<IActionService>();
                Assert.Same(actions, container.GetInstance<IActionService>());
                var action = actions.GetAction(CountingAction.Id);
                Assert.IsType<CountingAction>(action);
                Assert.Same(action, actions.GetAction(CountingAction.Id));
                Assert.Throws<StudioException>(() => actions.GetAction("NoSuchAction"));
            }
        }

        [Fact]
        public void ActionServiceRunsActionsByTheirShortcuts()
        {
            {
                // Not disposed: it would dispose the logger factory the tests share.
                var container = CreateContainer(c => c.AppendCollection<IAction, CountingAction>(Lifestyle.Singleton));
                var actions = container.GetInstance<IActionService>();
                var action = (CountingAction)actions.GetAction(CountingAction.Id);

                Assert.Equal(new[] { Keys.F9 }, actions.GetShortcuts(CountingAction.Id));
                Assert.True(actions.ExecuteActionForShortcut(Keys.F9));
                Assert.Equal(1, action.Runs);

                // A disabled key or a changed shortcut no longer runs the action.
                actions.SetShortcutEnabled(Keys.F9, false);
                Assert.False(actions.ExecuteActionForShortcut(Keys.F9));
                actions.SetShortcutEnabled(Keys.F9, true);
                var changed = new List<string>();
                actions.ShortcutsChanged += (s, e) => changed.Add(e.ActionInfo.Id);
                actions.UpdateShortcuts(actions.Actions[CountingAction.Id], new[] { Keys.F10 });
                Assert.False(actions.ExecuteActionForShortcut(Keys.F9));
                Assert.True(actions.ExecuteActionForShortcut(Keys.F10));
                Assert.Equal(2, action.Runs);
                Assert.Equal(new[] { CountingAction.Id }, changed);

                actions.ResetShortcuts(actions.Actions[CountingAction.Id]);
                Assert.Equal(Keys.F9, actions.GetPrimaryShortcut(CountingAction.Id));

                // A disabled action is not run by its key and cannot be run at all.
                action.Disable();
                Assert.False(actions.ExecuteActionForShortcut(Keys.F9));
                Assert.Throws<InvalidOperationException>(() => actions.ExecuteAction(action));
                Assert.Equal(2, action.Runs);
            }
        }

        [Fact]
        public void DynamicActionsJoinAndLeaveTheActionService()
        {
            {
                // Not disposed: it would dispose the logger factory the tests share.
                var container = CreateContainer(c => c.AppendCollection<IAction, CountingAction>(Lifestyle.Singleton));
                var actions = container.GetInstance<IActionService>();
                var dynamicAction = new TestDynamicAction("Test.Dynamic");

                actions.RegisterDynamicAction(dynamicAction);
                actions.RegisterDynamicAction(dynamicAction);
                Assert.Same(dynamicAction, actions.GetAction("Test.Dynamic"));
                Assert.Throws<ArgumentException>(() => actions.RegisterDynamicAction(new TestDynamicAction("Test.Dynamic")));
                Assert.Throws<ArgumentNullException>(() => actions.RegisterDynamicAction(new TestDynamicAction("")));

                actions.UnregisterDynamicAction("Test.Dynamic");
                Assert.Null(actions.Actions["Test.Dynamic"]);
            }
        }

        [Fact]
        public void CommandBarRegistryPutsActionsInTheContextMenuTheyName()
        {
            {
                // Not disposed: it would dispose the logger factory the tests share.
                var container = CreateContainer(c => c.AppendCollection<IAction, CountingAction>(Lifestyle.Singleton));
                var registry = container.GetInstance<ICommandBarRegistry>();
                var menu = new RecordingContextMenu("Test.Menu");
                var otherMenu = new RecordingContextMenu("Other.Menu");

                registry.AddContextMenuExtensions(menu, null);
                registry.AddContextMenuExtensions(otherMenu, null);

                Assert.Equal(new[] { CountingAction.Id }, menu.Items.Select(i => i.Id));
                Assert.Empty(otherMenu.Items);
            }
        }

        [Fact]
        public void LicensingServiceRefusesOverTheStandIns()
        {
            LicensingProviderManager.Instance.LicensingProviderFactories.Add(new SafeNetRMSLicensingProviderFactory());
            try
            {
                {
                    // Not disposed: it would dispose the logger factory the tests share.
                    var container = CreateContainer(c => c.Register<IApplicationLicensingProviderConfiguration>(() => new LicensingConfiguration(), Lifestyle.Singleton));
                    var licensing = new LicensingService(container.GetInstance<IStudioLicense>(), container.GetInstance<IPerpetualLicense>(),
                        container.GetInstance<IEventAggregator>(), container.GetInstance<ILogger<LicensingService>>(), container);

                    Assert.False(licensing.StartupLicenseCheck(false));
                    Assert.False(licensing.IsFeatureActive("AllowMultipleTranslationMemories"));
                    Assert.Equal(string.Empty, licensing.LicenseName);
                    Assert.False(container.GetInstance<IPerpetualLicense>().Authorised);
                }

                // Without a licensing configuration there is no licence either.
                {
                    // Not disposed: it would dispose the logger factory the tests share.
                    var container = CreateContainer();
                    Assert.False(container.GetInstance<IStudioLicense>().IsLicenseAuthorized());
                }
            }
            finally
            {
                LicensingProviderManager.Instance.LicensingProviderFactories.Clear();
            }
        }

        /// <summary>
        /// On a new user's machine the platform's start in its API mode reads the folder of the plug-ins the user adds,
        /// which comes with the user's data folder.
        /// </summary>
        [Fact]
        public void ANewUsersPluginsFolderIsThereForThePlatformsStart()
        {
            var userConfiguration = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "NewUser", Guid.NewGuid().ToString("N")));
            try
            {
                // Not disposed: it would dispose the logger factory the tests share.
                var container = CreateContainer();
                var builder = new Garletor.Desktop.Platform.PluginManagement.PluginRegistryBuilder(null, container.GetInstance<Garletor.Core.PluginFramework.IObjectResolver>(),
                    container.GetInstance<ILoggerFactory>());

                Assert.Empty(builder.BuildThirdPartyLocator(true).GetPluginDescriptors());
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userConfiguration);
            }
        }

        private class LicensingConfiguration : IApplicationLicensingProviderConfiguration
        {
            public ILicensingProviderConfiguration Configuration { get; } = new SafeNetRMSProviderConfiguration(@"Software\GarletorTests\PlatformLicensing") { LicenseFilePath = "lservrc" };

            public string PreferredProviderId => null;

            public bool EnableServerLicensing => false;
        }

        [Action(CountingAction.Id, "Count", "Counts its runs", PluginTargetCommandBarSiteType.Window)]
        [Shortcut(Keys.F9)]
        [ContextMenuLocation("Test.Menu", "")]
        internal class CountingAction : AbstractAction
        {
            public const string Id = "Test.CountingAction";

            public int Runs { get; private set; }

            public void Disable()
            {
                Enabled = false;
            }

            public override void Execute()
            {
                Runs++;
            }
        }

        private class TestDynamicAction : AbstractDynamicAction
        {
            public TestDynamicAction(string id)
                : base(id, id)
            {
            }

            public override void Execute()
            {
            }
        }

    }
}
