/*
 * Tests that a plug-in's termbase, served by FakeTermbase, reaches callers through
 * TerminologyProviderManager and the public terminology types. The manager hands back one cached
 * provider per address, and searches, language lists and entries come through it. A viewer stub
 * raises its own events, and a separate test checks that the manager's adapter passes them on to
 * its own subscribers.
 */
using System;
using System.Linq;
using Garletor.Terminology.TerminologyProvider.Core;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The terminology provider API (313): a plug-in's termbase through the public manager.</summary>
    public class TerminologyProviderApiTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the fake termbase's API is started before
        /// every test runs.
        /// </summary>
        public TerminologyProviderApiTests() => FakeTermbase.StartApi();

        [Fact]
        public void Manager_hands_out_a_plugins_termbase_in_the_public_types()
        {
            var provider = TerminologyProviderManager.Instance.GetTerminologyProvider(FakeTermbase.Address);
            // A new Uri built from the same string must give back the same provider object, so the
            // manager looks providers up by address value, not by Uri reference.
            Assert.Same(provider, TerminologyProviderManager.Instance.GetTerminologyProvider(new Uri(FakeTermbase.Address.OriginalString)));

            var languages = provider.GetLanguages();
            // The arguments are the search text, the source and target languages, at most 5 hits,
            // fuzzy mode and a flag. FakeTermbase records each call as
            // "text|source>target|count|mode".
            var hits = provider.Search("printer", languages[0], languages[1], 5, SearchMode.Fuzzy, true);
            var entry = provider.GetEntry(hits.Single().Id);

            // For example "printer", English, German, 5 and Fuzzy are recorded as
            // "printer|English>German|5|Fuzzy".
            Assert.Equal("printer|English>German|5|Fuzzy", FakeTermbase.Instance.Searches.Last());
            Assert.Equal(new[] { "en-US", "de-DE" }, languages.Select(l => l.Locale.Name));
            Assert.Equal("English", hits[0].Language.Name);
            Assert.Equal(TransactionType.Origination, entry.Transactions.Single().Type);
            var german = entry.Languages.Single(l => l.Locale.Name == "de-DE");
            Assert.Equal(new[] { "Drucker", "Druckgerät" }, german.Terms.Select(t => t.Value));
            Assert.Equal("Preferred", german.Terms[0].Fields.Single(f => f.Name == "Status").Value);
        }

        [Fact]
        public void A_search_without_languages_and_an_unknown_termbase()
        {
            var provider = TerminologyProviderManager.Instance.GetTerminologyProvider(FakeTermbase.Address);
            // With null languages, nothing is written on either side of the ">", so the record is
            // "tray|>|1|Normal".
            provider.Search("tray", null, null, 1, SearchMode.Normal, false);
            Assert.Equal("tray|>|1|Normal", FakeTermbase.Instance.Searches.Last());

            // An address no plug-in answers for makes the manager throw instead of returning null.
            Assert.Throws<Garletor.TranslationResourcesApi.TB.Exceptions.MissingTerminologyProviderException>(
                () => TerminologyProviderManager.Instance.GetTerminologyProvider(new Uri("faketb://other/")));
        }

        [Fact]
        public void A_plugins_viewer_tells_its_internal_subscribers_of_term_changes_and_selections()
        {
            var viewer = new Viewer();
            // The adapter type is looked up by its full name in the manager's assembly and built
            // around the viewer. This is how the program wraps a plug-in's viewer.
            var adapter = (Garletor.TranslationResourcesApi.TB.ITerminologyProviderViewerWinFormsUI)Activator.CreateInstance(typeof(TerminologyProviderManager).Assembly
                .GetType("Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal.TerminologyProviderViewerWinFormsUIAdapter"), viewer);
            int changes = 0;
            Garletor.TranslationResourcesApi.TB.Entry selected = null;
            adapter.TermChanged += (sender, e) => changes++;
            adapter.SelectedTermChanged += (sender, e) => selected = e.Entry;

            // Calling the stub's delegate fields stands in for the plug-in raising its events.
            // Each call must reach the adapter's handler exactly once.
            viewer.TermChanged(viewer, EventArgs.Empty);
            viewer.SelectedTermChanged(viewer, new EntryEventArgs(new Entry { Id = 7 }));

            Assert.Equal(1, changes);
            Assert.Equal(7, selected.Id);
        }

        /// <summary>A plug-in's termbase viewer that raises its events when the test says.</summary>
        private sealed class Viewer : ITerminologyProviderViewerWinFormsUI
        {
            /// <summary>
            /// These are public delegate fields, not events, so the test can invoke them directly.
            /// The explicit interface events below add and remove handlers on these same fields.
            /// </summary>
            public EventHandler TermChanged;
            public EventHandler<EntryEventArgs> SelectedTermChanged;
            event EventHandler ITerminologyProviderViewerWinFormsUI.TermChanged { add => TermChanged += value; remove => TermChanged -= value; }
            event EventHandler<EntryEventArgs> ITerminologyProviderViewerWinFormsUI.SelectedTermChanged { add => SelectedTermChanged += value; remove => SelectedTermChanged -= value; }
            public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri) => true;
            public void JumpToTerm(Entry entry) { }
            public void AddTerm(string source, string target) { }
            public bool CanAddTerm => false;
            public void EditTerm(Entry term) { }
            public bool IsEditing => false;
            public void AddAndEditTerm(Entry term, string source, string target) { }
            public void CancelTerm() { }
            public void SaveTerm() { }
            public void Initialize(ITerminologyProvider terminologyProvider, Garletor.Core.Globalization.CultureCode source, Garletor.Core.Globalization.CultureCode target) { }
            public void Release() { }
            public System.Windows.Forms.Control Control => null;
            public bool Initialized => false;
            public Entry SelectedTerm { get; set; }
        }
    }
}
