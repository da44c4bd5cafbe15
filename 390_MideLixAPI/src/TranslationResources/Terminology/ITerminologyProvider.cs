using System;
using System.Collections.Generic;

namespace MideLix.API.TranslationResources.Terminology
{
    /// <summary>
    /// A termbase that an add-on package offers: its definition, languages, filters and entries,
    /// and a search over its terms.
    /// </summary>
    public interface ITerminologyProvider : IDisposable
    {
        string Name { get; }

        string Description { get; }

        string Id { get; }

        Uri Uri { get; }

        bool IsReadOnly { get; }

        bool SearchEnabled { get; }

        Definition.Definition Definition { get; }

        Definition.FilterDefinition ActiveFilter { get; set; }

        bool IsInitialized { get; }

        /// <summary>
        /// Makes the termbase the default one (true) or not.
        /// </summary>
        void SetDefault(bool value);

        IList<ILanguage> GetLanguages();

        IList<Definition.FilterDefinition> GetFilters();

        /// <summary>
        /// The entry with this id, or null.
        /// </summary>
        Entries.Entry GetEntry(int id);

        /// <summary>
        /// Finds at most maxResultsCount terms of the source language that match the text; with
        /// targetRequired, only entries that also have a term in the destination language.
        /// </summary>
        IList<Search.SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, Search.SearchMode mode, bool targetRequired);

        bool Initialize();

        bool Uninitialize();

        /// <summary>
        /// False when the termbase changed since it was initialized.
        /// </summary>
        bool IsProviderUpToDate();
    }
}
