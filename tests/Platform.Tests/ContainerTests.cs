/*
 * Checks the platform's SimpleInjectorContainerWrapper. The first test registers services with
 * different lifestyles and a collection. The second registers the logger factory and the
 * open-generic ILogger<T>, capturing the output in an NLog memory target. The third lets
 * TelemetryModule register its service and checks which implementation it picks when telemetry is
 * turned off in the user settings. The nested greeter and consumer types are what the first test
 * resolves.
 */
using System.Linq;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.Platform.Interfaces.DI;
using Microsoft.Extensions.Logging;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// The platform's container joins what the modules register: singletons, collections,
    /// factory delegates, and ILogger&lt;T&gt; over the shared NLog-backed logger factory.
    /// </summary>
    public class ContainerTests
    {
        [Fact]
        public void RegisteredServicesAreJoinedAsTheirLifestyleSays()
        {
            using (var container = new SimpleInjectorContainerWrapper())
            {
                container.Register<IGreeter, Greeter>(Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                // Consumer gets the default lifestyle, which the assertions below show gives a new
                // instance on each resolve, while its IGreeter dependency is the one singleton.
                container.Register<Consumer, Consumer>();
                // The collection registrations are separate from the single IGreeter registration,
                // and GetAllInstancesFor returns them in the order they were appended.
                container.AppendCollection<IGreeter, Greeter>();
                container.AppendCollection<IGreeter, OtherGreeter>();

                var first = container.GetInstance<Consumer>();
                var second = container.GetInstance<Consumer>();

                Assert.NotSame(first, second);
                Assert.Same(first.Greeter, second.Greeter);
                Assert.Equal(new[] { "hello", "hi" }, container.GetAllInstancesFor<IGreeter>().Select(g => g.Greet()));
            }
        }

        [Fact]
        public void LoggersResolvedFromTheContainerWriteThroughNLog()
        {
            var memory = new MemoryTarget("memory") { Layout = "${logger}|${level}|${message}" };
            var config = new LoggingConfiguration();
            config.AddRuleForAllLevels(memory);
            // LogManager.Configuration is process-wide, so from here on every NLog logger writes
            // to this memory target.
            LogManager.Configuration = config;

            {
                // Not disposed: it would dispose the logger factory the tests share.
                var container = new SimpleInjectorContainerWrapper();
                container.Register(() => LogProvider.GetLoggerFactory(), Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                // Logger<T> takes its category from T's full name, which is why the expected line
                // starts with Platform.Tests.ContainerTests.
                container.RegisterOpenGeneric(typeof(ILogger<>), typeof(Logger<>), Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);

                // The {Name} placeholder in the message template is filled from the argument,
                // giving "disk C is full".
                container.GetInstance<ILogger<ContainerTests>>().LogWarning("disk {Name} is full", "C");
            }

            Assert.Contains("Platform.Tests.ContainerTests|Warn|disk C is full", memory.Logs);
        }

        [Fact]
        public void TelemetryIsInactiveWhenTheUserTurnedItOff()
        {
            using (var container = new SimpleInjectorContainerWrapper())
            {
                var settings = new InMemoryUserSettings().UserSettings.GetSettingsGroup<TelemetrySettings>();
                settings.EnableTelemetrics = false;
                // The same settings object is always returned, so the value set above is what the
                // telemetry registration sees.
                container.Register<ITelemetrySettings>(() => settings, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                new TelemetryModule().Initialize(container);

                var service = container.GetInstance<ITelemetryService>();

                // The implementation is identified by the type name that GetType reports.
                Assert.Equal("InactiveTelemetryService", service.GetType().Name);
            }
        }

        public interface IGreeter
        {
            string Greet();
        }

        public class Greeter : IGreeter
        {
            public string Greet() => "hello";
        }

        public class OtherGreeter : IGreeter
        {
            public string Greet() => "hi";
        }

        public class Consumer
        {
            public Consumer(IGreeter greeter)
            {
                Greeter = greeter;
            }

            public IGreeter Greeter { get; }
        }
    }
}
