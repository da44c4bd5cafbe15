/*
 * Tests the telemetry layer in three parts. The first is the choice of an inactive service when
 * settings carry no connection string. The second is the properties, metrics and license context
 * that tracked AI prompt events carry. The third is how the opt-in and client id are stored in a
 * user settings XML file. Events are captured by a local channel placed in the TelemetryClient
 * configuration, so the assertions read, in send order, what the client would have transmitted.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Drarovex.Telemetry;
using Drarovex.Telemetry.Models;
using Drarovex.Telemetry.Plugin;
using Drarovex.Telemetry.Settings;
using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.LanguagePlatform.TranslationMemory;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Xunit;

namespace Garletor.Core.Tests
{
    public class DrarovexTelemetryTests
    {
        /// <summary>Keeps what the client sends.</summary>
        class Channel : ITelemetryChannel
        {
            public readonly List<ITelemetry> Sent = new List<ITelemetry>();
            public bool? DeveloperMode { get; set; }
            public string EndpointAddress { get; set; }
            public void Send(ITelemetry item) => Sent.Add(item);
            public void Flush() { }
            public void Dispose() { }
        }

        [Fact]
        public void WithoutAConnectionStringTheServiceIsTheInactiveOne()
        {
            var helper = new TelemetryHelper(new AssemblyLoader(), new ManifestReader());
            // Both a null settings object and default settings have no connection string, and each
            // is expected to give something other than the live TelemetryService.
            Assert.IsNotType<TelemetryService>(helper.GetTelemetryService(null));
            Assert.IsNotType<TelemetryService>(helper.GetTelemetryService(new CustomerExperienceSettings()));
        }

        [Fact]
        public void AiPromptEventsCarryRoundedDistancesWordCountsAndTheLicense()
        {
            var channel = new Channel();
            // The configuration routes every tracked item into the capturing channel rather than a
            // network endpoint.
            var service = new TelemetryService(new TelemetryClient(new TelemetryConfiguration { TelemetryChannel = channel, InstrumentationKey = "00000000-0000-0000-0000-000000000001" }));
            service.AddLicenseName("Freelance");
            // Two license names are added, and the event is expected to carry the later one,
            // Professional, as its License global property.
            service.AddLicenseName("Professional");
            service.TrackAIPromptUsed("en-US", "de-DE", "Polish", "gpt", true, 3);
            var counts = new WordCounts { Words = 5, Characters = 30, Tags = 1, Placeables = 2 };
            // EditDistance carries 0.8765 as its distance, and the adapted event is expected to
            // report it rounded to two places: 0.88.
            service.TrackAIPromptResultAdapted("en-US", "de-DE", "gpt", new EditDistance(10, 12, 0.8765), counts, counts);

            var events = channel.Sent.OfType<EventTelemetry>().ToList();
            // events[0] is the prompt-used event and events[1] the adapted one, following call
            // order; the boolean include-note flag travels as the string True.
            Assert.Equal("True", events[0].Properties["Prompt IncludeNote"]);
            Assert.Equal(3, events[0].Metrics["Prompt Result Count"]);
            Assert.Equal("Professional", events[0].Context.GlobalProperties["License"]);
            Assert.Equal(0.88, events[1].Metrics["Edit Distance"]);
            Assert.Equal(5, events[1].Metrics["Segment Target Words"]);
        }

        [Fact]
        public void TheOptInIsReadAndWrittenInTheUsersTelemetrySettingsGroup()
        {
            var path = Path.GetTempFileName();
            try
            {
                // The bundle starts with telemetry switched off inside the TelemetrySettings
                // group.
                File.WriteAllText(path, "<SettingsBundle>\n<SettingsGroup Id=\"TelemetrySettings\"><Setting Id=\"EnableTelemetrics\">False</Setting></SettingsGroup>\n</SettingsBundle>");
                var settings = new TelemetrySettings(new UserSettingsService(path));
                Assert.False(settings.EnableTelemetrics);
                settings.EnableTelemetrics = true;
                settings.ClientUid = "client-1";
                Assert.True(settings.EnableTelemetrics);
                // A fresh settings object over the same path reads the id back, which shows the
                // write reached the file.
                Assert.Equal("client-1", new TelemetrySettings(new UserSettingsService(path)).ClientUid);

                // With the group gone from the file, writing the client id is expected to have no
                // effect and reading it gives an empty string, while the opt-in read through the
                // existing object is still expected to be true.
                File.WriteAllText(path, "<SettingsBundle />");
                settings.ClientUid = "ignored";
                Assert.Equal(string.Empty, settings.ClientUid);
                Assert.True(settings.EnableTelemetrics);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
