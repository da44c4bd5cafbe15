/*
 * Tests the terminology provider against the fake termbase, which the constructor starts before
 * each test. GetTermEntries gets the termbase address, 10 as the search's result limit, 70, the
 * source and target cultures, and the segment. FakeTermbase records each search, and replacing its
 * Hits injects results or failures; the second test resets it in finally. Other tests cover
 * mapping project languages to termbase indexes and building provider URIs and ids from termbase
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drarovex.Terminology.API;
using Garletor.Core.Globalization;
using Garletor.ProjectAutomation.Core;
using Xunit;
using TB = Garletor.TranslationResourcesApi.TB;

namespace Garletor.Cloud.Tests
{
    /// <summary>The terminology API (086) over a plug-in's termbase, through the terminology provider API.</summary>
    public class TerminologyApiTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the fake API is started before every
        /// test.
        /// </summary>
        public TerminologyApiTests() => FakeTermbase.StartApi();

        [Fact]
        public void Term_entries_of_a_segment_carry_the_target_terms_and_their_status()
        {
            var entries = new TerminologyProvider().GetTermEntries(FakeTermbase.Address, 10, 70, new CultureCode("en-US"), new CultureCode("de-DE"), "Load the printr");

            // The recorded search holds the segment, the language names resolved from the
            // cultures, the limit 10 and fuzzy mode.
            Assert.Equal("Load the printr|English>German|10|Fuzzy", FakeTermbase.Instance.Searches.Last());
            var entry = Assert.Single(entries);
            Assert.Equal("printer", entry.Text);
            // Target terms keep their order, and each carries its preferred or forbidden status.
            Assert.Equal(new[] { "Drucker preferred", "Druckgerät forbidden" },
                entry.Terms.Select(t => t.Text + (t.IsPreferred ? " preferred" : "") + (t.IsForbidden ? " forbidden" : "")));
        }

        [Fact]
        public void Weak_and_repeated_hits_are_dropped_regional_targets_fall_back_and_a_failed_search_gives_nothing()
        {
            var hit = new Func<int, string, TB.SearchResult>((id, text) => new TB.SearchResult { Id = id, Text = text, Score = 100 });
            try
            {
                // Three full-score hits: printer twice under different ids, and toner cartridge,
                // which does not occur in the segment. Only one printer entry is expected, and the
                // de-CH target still yields the German terms.
                FakeTermbase.Instance.Hits = t => new List<TB.SearchResult> { hit(7, "printer"), hit(9, "printer"), hit(8, "toner cartridge") };
                var entries = new TerminologyProvider().GetTermEntries(FakeTermbase.Address, 10, 70, new CultureCode("en-US"), new CultureCode("de-CH"), "Load the paper tray of the printr");
                Assert.Equal("printer: Drucker, Druckgerät", string.Join(";", entries.Select(e => e.Text + ": " + string.Join(", ", e.Terms.Select(t => t.Text)))));

                // A search that throws gives an empty result instead of an exception.
                FakeTermbase.Instance.Hits = t => throw new InvalidOperationException("termbase gone");
                Assert.Empty(new TerminologyProvider().GetTermEntries(FakeTermbase.Address, 10, 70, new CultureCode("en-US"), new CultureCode("de-DE"), "printer"));
            }
            finally
            {
                // Restores the default hits so that other tests see the normal results.
                FakeTermbase.Instance.Hits = null;
            }
        }

        [Fact]
        public void A_project_language_finds_its_termbase_index_by_culture_then_by_language()
        {
            // One index is keyed by a specific culture and one by a neutral language.
            var indexes = new List<TermbaseLanguageIndex>
            {
                new TermbaseLanguageIndex(new Language("en-US"), new TermbaseIndex("English")),
                new TermbaseLanguageIndex(new Language("de"), new TermbaseIndex("German")),
            };
            var provider = new TerminologyProvider();

            Assert.Equal("en-US", provider.GetLanguageMapping(indexes, new CultureCode("en-US"), out var english).Name);
            Assert.Equal("English", english);
            // de-CH has no exact index, so the neutral de index is chosen.
            Assert.Equal("de", provider.GetLanguageMapping(indexes, new CultureCode("de-CH"), out var german).Name);
            Assert.Equal("German", german);
            // With no match the result is null and the out name is null too.
            Assert.Null(provider.GetLanguageMapping(indexes, new CultureCode("fr-FR"), out var none));
            Assert.Null(none);
        }

        [Fact]
        public void Termbase_settings_name_the_provider_of_local_and_server_termbases()
        {
            // Round-trips through XML, so the path and the Local flag must survive serialisation
            // to give the file URI and id.
            var local = TermbaseSettings.FromXml(new TermbaseSettings { Path = "/data/Glossary.sdltb", Local = true }.ToXml());
            Assert.Equal("sdltb.file:///data/Glossary.sdltb", local.GetProviderUri().ToString());
            Assert.Equal("/data/Glossary.sdltb", local.GetId());

            // A server path is split at the \%\ separator: the part before it becomes the provider
            // address and the part after it the id.
            var server = new TermbaseSettings { Path = @"srv.example/tb\%\Main" };
            Assert.Equal("sdltb.http://srv.example/tb", server.GetProviderUri().OriginalString);
            Assert.Equal("Main", server.GetId());
        }
    }
}
