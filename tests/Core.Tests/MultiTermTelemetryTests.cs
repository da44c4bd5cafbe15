using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.TMO.Interop;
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
        }

        class Termbase : ITermbase, ITermbaseDefinition, ITermbaseInformation, Indexes
        {
            public List<Index> Items = new List<Index>();
            public Dictionary<string, int> Entries = new Dictionary<string, int>();
            public bool _IsLocal { get; set; }
            public string _Definition { get; set; }
            public ITermbaseDefinition Definition => this;
            public ITermbaseInformation Information => this;
            public Indexes Indexes => this;
            public string Name { get; set; }
            public string _Path { get; set; }
            public bool IsReadOnly { get; set; }
            public string Description { get; set; }
            public IAccessPermissions AccessPermissions { get; set; }
            public FilterDefinitions FilterDefinitions { get; set; }
            public LayoutDefinitions LayoutDefinitions { get; set; }
            public ImportDefinitions ImportDefinitions { get; set; }
            public ExportDefinitions ExportDefinitions { get; set; }
            public InputModelDefinitions InputModelDefinitions { get; set; }
            public IIndex this[object index] => Items[(int)index];
            public int Count => Items.Count;
            public IEnumerator GetEnumerator() => Items.GetEnumerator();
            public int get_NumberOfEntriesInIndex(string indexName) => Entries[indexName];
        }

        class UserSettings : ITelemetryUserSettings
        {
            public bool IsTelemetryEnabled { get; set; }
            public bool IsTelemetryFeedbackEnabled() => true;
            public string GetClientUID() => "client";
        }

        const string Definition = "<Output><Object><Languages><ItemLocale>en-US</ItemLocale><ItemLocale>de-DE</ItemLocale></Languages>" +
            "<TerminologyFields><Node><Structure><Type>Text</Type></Structure></Node><Node><Structure><Type>Date</Type></Structure></Node>" +
            "<Node><Structure><Type>text</Type></Structure></Node></TerminologyFields></Object></Output>";

        [Fact]
        public void TermbaseEventsDescribeLanguagesEntriesAndFields()
        {
            var termbase = new Termbase { _IsLocal = true, _Definition = Definition };
            termbase.Items.Add(new Index { Language = "English", Locale = "en-US" });
            termbase.Items.Add(new Index { Language = "German", Locale = "de-DE" });
            termbase.Entries["English"] = 120;
            termbase.Entries["German"] = 98;

            var local = new TelemetryEvent("Create Termbase");
            TelemetryHelper.AddLanguages(local, termbase);
            TelemetryHelper.AddDescriptiveFields(local, termbase);
            var sent = local.GetEvent();
            Assert.Equal(2, sent.Metrics["NumberOfLanguages"]);
            Assert.Equal(98, sent.Metrics["Language2Terms"]);
            Assert.Equal("en-US:120;de-DE:98", sent.Properties["LanguageInfo"]);
            Assert.Equal(3, sent.Metrics["DescriptiveFieldsCount"]);
            Assert.Equal("date:1;text:2", sent.Properties["DescriptiveFields"]);

            termbase._IsLocal = false;
            var server = new TelemetryEvent("Create Termbase");
            TelemetryHelper.AddLanguages(server, termbase);
            Assert.False(server.GetEvent().Properties.ContainsKey("LanguageInfo"));

            var fromDefinition = new TelemetryEvent("Create Termbase");
            TelemetryHelper.AddLanguages(fromDefinition, Definition);
            Assert.Equal(new[] { "en-US", "de-DE" }, new[] { "Language1", "Language2" }.Select(k => fromDefinition.GetEvent().Properties[k]));
        }

        [Fact]
        public void TelemetryStaysOffWhenTheUserHasNotJoined()
        {
            Telemetry.InitTelemetry(typeof(Telemetry).Assembly, new UserSettings { IsTelemetryEnabled = false });
            Assert.False(Telemetry.IsEnabled);
            Assert.True(Telemetry.IsCustomerExperienceFeedbackEnabled);
            TelemetryHelper.TrackSimpleEvent("Ignored", new List<string> { "odd" });
            Telemetry.Flush();
        }
    }
}
