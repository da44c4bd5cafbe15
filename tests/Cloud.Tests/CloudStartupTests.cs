/*
 * Assembles the platform, telemetry, best-match common and language cloud modules over a mocked
 * studio whose active window is a mock, then runs the one language cloud mapping startup action.
 * The action is run first, then the studio raises WindowCreated and the window raises
 * LicenseActivated, which starts the loading of the cloud's language codes. The test waits on that
 * loading through a private task field and reads the resulting mapping from the API context.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.Platform.Interfaces;
using Garletor.TranslationStudio.LanguageCloud;
using Moq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The language cloud module's start-up actions (320), as the program's launcher runs them.
    /// </summary>
    public class CloudStartupTests
    {
        [Fact]
        public void Once_the_first_windows_licence_is_activated_the_clouds_language_codes_are_loaded()
        {
            var window = new Mock<IStudioWindow>();
            var studio = new Mock<IStudio>();
            studio.Setup(s => s.ActiveWindow).Returns(window.Object);
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            container.Register(() => studio.Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);

            // The action is picked from all registered startup actions by its runtime type name,
            // and Single fails if no action or more than one has that name.
            var startup = container.GetAllInstancesFor<IStudioStartupAction>().Single(a => a.GetType().Name == "LanguageCloudMappingStartup");
            startup.Execute();
            studio.Raise(s => s.WindowCreated += null, EventArgs.Empty);
            // LicenseActivated is raised with the window itself as sender, after WindowCreated,
            // matching the order in which the studio raises them.
            window.Raise(w => w.LicenseActivated += null, window.Object, EventArgs.Empty);

            // The loading task is read from the private _runningTaskForUnitTests field by
            // reflection, as the action exposes no public handle on it.
            var loading = (Task)startup.GetType().GetField("_runningTaskForUnitTests", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(startup);
            // Wait returns false if the task has not finished within one minute, which fails the
            // assertion.
            Assert.True(loading.Wait(TimeSpan.FromMinutes(1)));
            var codes = container.GetInstance<IApiContext>().LanguageCodesMappingCache.CodesMapping;
            // A neutral code stands for its default specific language.
            Assert.Equal("de-DE", codes["de"].CultureName);
            Assert.Equal("pt-BR", codes["pt-BR"].CultureName);
        }
    }
}
