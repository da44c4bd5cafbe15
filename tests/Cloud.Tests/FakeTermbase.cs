/*
 * Provides one in-memory termbase for tests that go through the program's terminology API.
 * StartApi runs the container setup once per process: the platform's minimal API services, the
 * terminology core module, a behaviour factory that yields no behaviours, and a provider factory
 * that maps only Address to the shared Instance. Searches made through the API land on that
 * Instance, which logs each query in Searches and answers with Hits or a default hit on entry 7;
 * GetEntry builds the same two-language entry for any id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Tests;
using Garletor.TranslationResourcesApi.TB.Behaviours;
using TB = Garletor.TranslationResourcesApi.TB;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// A termbase a plug-in registers with the internal terminology API: entry 7 is "printer" (en-US), with
    /// "Drucker" (de-DE, preferred) and "Druckgerät" (forbidden). The program's API mode is started once,
    /// with the terminology core module and this termbase's factory in its container.
    /// </summary>
    public sealed class FakeTermbase : TB.ITerminologyProvider
    {
        public static readonly Uri Address = new Uri("faketb://glossary/");
        public static readonly FakeTermbase Instance = new FakeTermbase();
        /// <summary>
        /// Lazy runs this setup only on the first read of Value, so repeated StartApi calls from
        /// several tests do not register the services twice.
        /// </summary>
        private static readonly Lazy<bool> Started = new Lazy<bool>(() =>
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TerminologyProviderCoreModule().Initialize(container);
            container.Register<ITerminologyProviderBehaviourHost, TerminologyBehaviourHost>();
            container.Register<ITerminologyProviderBehaviourFactory, NoBehaviours>();
            // Appended as a singleton to the collection of provider factories rather than
            // replacing it.
            container.AppendCollection<TB.ITerminologyProviderFactory>(() => new Factory(), Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
            // The installed program's folder, which its host hands the plug-in manager.
            typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Programs.Bin);
            // The non-public static InstallPath is set by reflection just above, before
            // SetPluginRegistryAtAPI is given the container.
            StudioPluginManager.SetPluginRegistryAtAPI(container);
            return true;
        });

        /// <summary>
        /// Discards the Lazy's value; only the side effect of running the setup matters.
        /// </summary>
        public static void StartApi() => _ = Started.Value;

        private static readonly TB.ILanguage English = new TB.EntryLanguage { Name = "English", Locale = new CultureCode("en-US") };
        private static readonly TB.ILanguage German = new TB.EntryLanguage { Name = "German", Locale = new CultureCode("de-DE") };

        /// <summary>
        /// Instance is static, so Searches keeps entries from every test in the process unless a
        /// test clears it.
        /// </summary>
        public List<string> Searches { get; } = new List<string>();
        /// <summary>
        /// Tests set Hits to choose the results for a given search text; null falls back to the
        /// default hit.
        /// </summary>
        public Func<string, IList<TB.SearchResult>> Hits { get; set; }

        public string Name => "Glossary";
        public string Description => "";
        public string Id => "glossary";
        public Uri Uri => Address;
        public TB.TerminologyProviderType Type => TB.TerminologyProviderType.Custom;
        public bool IsReadOnly => true;
        public bool SearchEnabled => true;
        public TB.Definition Definition => new TB.Definition(null, null);
        public TB.FilterDefinition ActiveFilter { get; set; }
        public bool IsInitialized { get; private set; }
        public bool Initialize() => IsInitialized = true;
        /// <summary>
        /// Sets IsInitialized to false and returns true.
        /// </summary>
        public bool Uninitialize() => !(IsInitialized = false);
        public bool IsProviderUpToDate() => true;
        public IList<TB.FilterDefinition> GetFilters() => null;
        public void SetDefault(bool value) { }
        public void Dispose() { }
        public IList<TB.ILanguage> GetLanguages() => new[] { English, German };

        public IList<TB.SearchResult> Search(string text, TB.ILanguage source, TB.ILanguage destination, int maxResultsCount, TB.SearchMode mode, bool targetRequired)
        {
            // Each search is logged as text|source>destination|max|mode; for example "printer"
            // from English to German with 10 results logs "printer|English>German|10|" followed by
            // the mode name, and a null language leaves its name empty.
            Searches.Add($"{text}|{source?.Name}>{destination?.Name}|{maxResultsCount}|{mode}");
            // If Hits is unset or returns null, the result is the single English hit on entry 7
            // with score 100.
            return Hits?.Invoke(text) ?? new List<TB.SearchResult> { new TB.SearchResult { Id = 7, Text = "printer", Score = 100, Language = English } };
        }

        public TB.Entry GetEntry(int id)
        {
            // Any id gives the same content; only Id takes the requested value.
            var entry = new TB.Entry { Id = id };
            entry.Transactions.Add(new TB.EntryTransaction { Type = TB.TransactionType.Origination, Name = "ann" });
            entry.Languages.Add(Language(entry, "English", "en-US", Term("printer", null)));
            entry.Languages.Add(Language(entry, "German", "de-DE", Term("Drucker", "Preferred"), Term("Druckgerät", "forbidden")));
            return entry;
        }

        /// <summary>
        /// Sets ParentEntry on the language and ParentLanguage on every term, so each level links
        /// to its parent.
        /// </summary>
        private static TB.EntryLanguage Language(TB.Entry entry, string name, string locale, params TB.EntryTerm[] terms)
        {
            var language = new TB.EntryLanguage { Name = name, Locale = new CultureCode(locale), ParentEntry = entry };
            foreach (var term in terms)
            {
                term.ParentLanguage = language;
                language.Terms.Add(term);
            }
            return language;
        }

        private static TB.EntryTerm Term(string text, string status)
        {
            var term = new TB.EntryTerm { Value = text };
            // A null status adds no Status field, as for the English term.
            if (status != null)
            {
                term.Fields.Add(new TB.EntryField { Name = "Status", Value = status });
            }
            return term;
        }

        private sealed class Factory : TB.ITerminologyProviderFactory
        {
            public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri) => terminologyProviderUri == Address;
            /// <summary>
            /// Every created provider is the shared Instance, so tests see searches made through
            /// the API in its Searches list.
            /// </summary>
            public TB.ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri) => Instance;
        }

        private sealed class NoBehaviours : ITerminologyProviderBehaviourFactory
        {
            /// <summary>
            /// Both factory methods return null.
            /// </summary>
            public ICreateTerminologyProviderBehaviour GetCreateBehaviour(Func<TB.ITerminologyProvider> createTerminologyProvider) => null;
            public IEditTerminologyProviderBehaviour GetEditBehaviour(Func<IWin32Window, TB.ITerminologyProvider, bool> editTerminologyProvider) => null;
        }
    }
}
