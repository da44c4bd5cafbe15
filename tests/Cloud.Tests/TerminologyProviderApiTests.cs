using System;
using System.Linq;
using Garletor.Terminology.TerminologyProvider.Core;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The terminology provider API (313): a plug-in's termbase through the public manager.</summary>
    public class TerminologyProviderApiTests
    {
        public TerminologyProviderApiTests() => FakeTermbase.StartApi();

        [Fact]
        public void Manager_hands_out_a_plugins_termbase_in_the_public_types()
        {
            var provider = TerminologyProviderManager.Instance.GetTerminologyProvider(FakeTermbase.Address);
            Assert.Same(provider, TerminologyProviderManager.Instance.GetTerminologyProvider(new Uri(FakeTermbase.Address.OriginalString)));

            var languages = provider.GetLanguages();
            var hits = provider.Search("printer", languages[0], languages[1], 5, SearchMode.Fuzzy, true);
            var entry = provider.GetEntry(hits.Single().Id);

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
            provider.Search("tray", null, null, 1, SearchMode.Normal, false);
            Assert.Equal("tray|>|1|Normal", FakeTermbase.Instance.Searches.Last());

            Assert.Throws<Garletor.TranslationResourcesApi.TB.Exceptions.MissingTerminologyProviderException>(
                () => TerminologyProviderManager.Instance.GetTerminologyProvider(new Uri("faketb://other/")));
        }
    }
}
