/*
 * Tests the licensing manager, its provider factory, the interval thread and telemetry reporting.
 * A fake configuration supplies the provider settings and a preferred provider ID. A fake
 * telemetry sink records each exception event as one string, so a test can compare the whole
 * sequence at once. Telemetry is switched on and off on the manager around the calls it should or
 * should not record.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Garletor.Common.Licensing.Manager;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Common.Licensing.Provider.Core.Helpers;
using Garletor.Common.Licensing.Provider.SafeNetRMS;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

// The licensing code keeps its telemetry in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garletor.Licensing.Tests
{
    public class ProviderTests
    {
        /// <summary>
        /// Internal so that the other test classes build their provider configurations on the same
        /// registry path.
        /// </summary>
        internal const string RegistryPath = @"Software\GarletorTests\Licensing";

        /// <summary>
        /// Configuration and PreferredProviderId are settable so each test can leave one unset;
        /// server licensing is always reported as enabled.
        /// </summary>
        private class AppConfiguration : IApplicationLicensingProviderConfiguration
        {
            public ILicensingProviderConfiguration Configuration { get; set; }
            public string PreferredProviderId { get; set; }
            public bool EnableServerLicensing => true;
        }

        private class Telemetry : ITelemetrySupport
        {
            public readonly List<string> Events = new List<string>();
            public bool IsStarted { get; set; }
            public void TrackException(Exception e) { }
            public void TrackUnhandledException(UnhandledExceptionEventArgs e) { }
            public void TrackExceptionWithEvent(Exception e, string eventName, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null)
            {
                // The format is "name:message;key=value"; for example, event "Activation", message
                // "refused" and property Mode=Online give "Activation:refused;Mode=Online". A null
                // exception leaves the text after the colon empty.
                var text = eventName + ":" + e?.Message;
                // Null properties are treated as none, so only the name and message are recorded.
                foreach (var property in properties ?? new Dictionary<string, string>())
                    text += ";" + property.Key + "=" + property.Value;
                Events.Add(text);
            }
        }

        [Fact]
        public void IntervalThreadTakesAShorterIntervalAtOnce()
        {
            // The thread starts with a one-hour interval, so the event can only be set if lowering
            // the interval takes effect at once.
            using (var fired = new ManualResetEventSlim())
            using (var thread = new PeriodicIntervalThread(fired.Set, TimeSpan.FromHours(1)))
            {
                // A 50 ms pause shows that nothing fires under the original interval before it is
                // changed.
                Thread.Sleep(50);
                Assert.False(fired.IsSet);
                thread.Interval = TimeSpan.FromMilliseconds(20);
                // The five-second limit keeps the test from hanging if the new interval is
                // ignored.
                Assert.True(fired.Wait(5000));
            }
        }

        [Fact]
        public void RmsLicenseIsNotActivatedAndNeverAuthorizes()
        {
            // Only the RMS factory is registered, so the manager can only pick that provider; the
            // license file path is relative.
            var providers = new LicensingProviderManager();
            providers.LicensingProviderFactories.Add(new SafeNetRMSLicensingProviderFactory());
            var configuration = new SafeNetRMSProviderConfiguration(RegistryPath) { LicenseFilePath = "lservrc" };
            var manager = new ApplicationLicenseManager(new AppConfiguration { Configuration = configuration }, providers, NullLoggerFactory.Instance);

            var license = manager.GetCurrentProductLicense();
            Assert.Equal(LicenseStatus.NotActivated, license.Status);
            Assert.False(license.Authorize());
            // Authorize is false both for the current product license and for the license read
            // without consuming seats or usages.
            Assert.False(manager.GetLicenseWithoutConsumingSeatsOrUsages().Authorize());

            var provider = (LicensingProvider)new SafeNetRMSLicensingProviderFactory().CreateLicensingProvider(configuration, NullLoggerFactory.Instance);
            // The server reports no features, and activating a random GUID is refused with a
            // LicensingProviderException.
            Assert.Empty(provider.GetFeaturesAvailableOnServer());
            Assert.Throws<LicensingProviderException>(() => provider.ActivateLicenseAsync(Guid.NewGuid().ToString(), 1).GetAwaiter().GetResult());
        }

        [Fact]
        public void ManagerNeedsAProviderConfigurationAndGivesNoLicenseWithoutAFactory()
        {
            // The manager throws ArgumentException when its configuration has no provider
            // configuration.
            Assert.Throws<ArgumentException>(() => new ApplicationLicenseManager(new AppConfiguration(), NullLoggerFactory.Instance));

            var configuration = new SafeNetRMSProviderConfiguration(RegistryPath);
            // With no factories registered, the manager finds no provider and returns a null
            // license instead of throwing.
            var manager = new ApplicationLicenseManager(new AppConfiguration { Configuration = configuration, PreferredProviderId = "other" },
                new LicensingProviderManager(), NullLoggerFactory.Instance);
            Assert.Null(manager.GetCurrentProductLicense());
        }

        [Fact]
        public void ExceptionsReachTelemetryOnlyWhileItIsStarted()
        {
            var telemetry = new Telemetry();
            var manager = new ApplicationLicenseManager(new AppConfiguration { Configuration = new SafeNetRMSProviderConfiguration(RegistryPath) }, NullLoggerFactory.Instance);
            manager.SetTelemetrySupport(telemetry);

            // Sent while IsStarted is false, so "lost" must not appear in the recorded events.
            TelemetryEventFactory.CreateTelemetryEventBuilder("Activation").SetException(new Exception("lost")).Flush();
            telemetry.IsStarted = true;
            TelemetryEventFactory.CreateTelemetryEventBuilder("Activation").SetException(new Exception("refused")).AddProperty("Mode", "Online").Flush();
            // ReportException adds ErrorCode and Handled properties; a tracking event name set on
            // the exception becomes the event name.
            TelemetryReporter.ReportException(new Exception("unreadable").SetTrackingEventName("Server read features").MarkHandled(), "ERR_SRV_FEATURE_FILE");
            // Without a tracking event name, the exception's type name is used, and Handled is
            // False because MarkHandled was not called.
            TelemetryReporter.ReportException(new InvalidOperationException("raw"), "ERR_X");
            // The manager keeps telemetry in static fields, so it is reset here to keep later
            // tests from reporting into this fake.
            manager.SetTelemetrySupport(null);

            Assert.Equal(new[]
            {
                "Activation:refused;Mode=Online",
                "Server read features:unreadable;ErrorCode=ERR_SRV_FEATURE_FILE;Handled=True",
                "InvalidOperationException:raw;ErrorCode=ERR_X;Handled=False"
            }, telemetry.Events);
        }
    }
}
