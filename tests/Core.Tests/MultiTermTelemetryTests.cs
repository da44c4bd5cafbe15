/*
 * Tests how termbase telemetry events are filled. It covers languages with per-index entry counts,
 * descriptive field types counted from the definition XML, and telemetry staying off when the user
 * has not joined. Termbase builds a Moq termbase whose definition returns the given Indexes and
 * the Definition XML. Its information returns entry counts looked up by index language name. Index
 * and Indexes are in-memory implementations of the interop interfaces.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.TMO.Interop;
using Moq;
using MultiTerm.Core.Telemetry;
using Xunit;

namespace Garletor.Core.Tests
{
    public class MultiTermTelemetryTests
    {
        class Index : IIndex
        {
            public string Language { get; set; }
            public string Locale { get; set; }
            public string Label { get; set; }
            public bool TargetOnly { get; set; }
            public DescriptiveFields Fields { get; set; }
            public DescriptiveFields TermFields { get; set; }
        }

        class Indexes : Garletor.MultiTerm.TMO.Interop.Indexes
        {
            public List<Index> Items = new List<Index>();
            /// <summary>
            /// The object argument is cast to int, so callers must pass an integer position.
            /// </summary>
            public IIndex this[object index] => Items[(int)index];
            public int Count => Items.Count;
            public IEnumerator GetEnumerator() => Items.GetEnumerator();
        }

        // The engine's termbase, of which the telemetry reads the definition, the indexes and their entry counts.
        static Mock<ITermbase> Termbase(Indexes indexes, Dictionary<string, int> entries)
        {
            var definition = new Mock<TermbaseDefinition>();
            definition.Setup(d => d.Indexes).Returns(indexes);
            definition.Setup(d => d._Definition).Returns(Definition);
            var information = new Mock<ITermbaseInformation>();
            // Counts are keyed by the index language name, such as English, not by locale, and a
            // name missing from the dictionary throws.
            information.Setup(i => i.get_NumberOfEntriesInIndex(It.IsAny<string>())).Returns((string name) => entries[name]);
            var termbase = new Mock<ITermbase>();
            termbase.Setup(t => t.Definition).Returns(definition.Object);
            termbase.Setup(t => t.Information).Returns(information.Object);
            return termbase;
        }

        /// <summary>
        /// Feedback is always on and the client id fixed, so only IsTelemetryEnabled varies between
        /// tests.
        /// </summary>
        class UserSettings : ITelemetryUserSettings
        {
            public bool IsTelemetryEnabled { get; set; }
            public bool IsTelemetryFeedbackEnabled() => true;
            public string GetClientUID() => "client";
        }

        /// <summary>
        /// Two locales and three fields: Text and text differ only in case and are counted together
        /// as text, beside one date.
        /// </summary>
        const string Definition = "<Output><Object><Languages><ItemLocale>en-US</ItemLocale><ItemLocale>de-DE</ItemLocale></Languages>" +
            "<TerminologyFields><Node><Structure><Type>Text</Type></Structure></Node><Node><Structure><Type>Date</Type></Structure></Node>" +
            "<Node><Structure><Type>text</Type></Structure></Node></TerminologyFields></Object></Output>";

        [Fact]
        public void TermbaseEventsDescribeLanguagesEntriesAndFields()
        {
            var indexes = new Indexes();
            indexes.Items.Add(new Index { Language = "English", Locale = "en-US" });
            indexes.Items.Add(new Index { Language = "German", Locale = "de-DE" });
            var mock = Termbase(indexes, new Dictionary<string, int> { { "English", 120 }, { "German", 98 } });
            // A local termbase reports per-language entry counts.
            mock.Setup(t => t._IsLocal).Returns(true);
            var termbase = mock.Object;

            var local = new TelemetryEvent("Create Termbase");
            TelemetryHelper.AddLanguages(local, termbase);
            TelemetryHelper.AddDescriptiveFields(local, termbase);
            var sent = local.GetEvent();
            Assert.Equal(2, sent.Metrics["NumberOfLanguages"]);
            // Language2Terms is the second index's count, 98, and LanguageInfo joins locale:count
            // pairs with semicolons in index order.
            Assert.Equal(98, sent.Metrics["Language2Terms"]);
            Assert.Equal("en-US:120;de-DE:98", sent.Properties["LanguageInfo"]);
            Assert.Equal(3, sent.Metrics["DescriptiveFieldsCount"]);
            // Types are lower-cased, and date is listed before text although Text comes first in
            // the definition.
            Assert.Equal("date:1;text:2", sent.Properties["DescriptiveFields"]);

            // For a server termbase the per-language entry info is left out.
            mock.Setup(t => t._IsLocal).Returns(false);
            var server = new TelemetryEvent("Create Termbase");
            TelemetryHelper.AddLanguages(server, termbase);
            Assert.False(server.GetEvent().Properties.ContainsKey("LanguageInfo"));

            var fromDefinition = new TelemetryEvent("Create Termbase");
            // The overload that takes definition XML reads the ItemLocale values in order into
            // Language1 and Language2.
            TelemetryHelper.AddLanguages(fromDefinition, Definition);
            Assert.Equal(new[] { "en-US", "de-DE" }, new[] { "Language1", "Language2" }.Select(k => fromDefinition.GetEvent().Properties[k]));
        }

        [Fact]
        public void TelemetryStaysOffWhenTheUserHasNotJoined()
        {
            // With the user not joined, telemetry stays disabled while feedback follows the
            // settings' own answer; the later track and flush calls run against disabled telemetry
            // and must not throw.
            Telemetry.InitTelemetry(typeof(Telemetry).Assembly, new UserSettings { IsTelemetryEnabled = false });
            Assert.False(Telemetry.IsEnabled);
            Assert.True(Telemetry.IsCustomerExperienceFeedbackEnabled);
            TelemetryHelper.TrackSimpleEvent("Ignored", new List<string> { "odd" });
            Telemetry.Flush();
        }
    }
}
