using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// Search modes handed to a provider. The adapters cast these values to the internal SearchMode
	/// by number, so the values 0, 1 and 2 must stay aligned with the internal enum. Renumbering or
	/// inserting a member here would silently send the wrong mode.
	/// </summary>
	public enum SearchMode
	{
		/// <summary>
		/// Normal search. Can contain wildcards ("*" or "?") but no other operators or modifiers. Only matching terms will be returned.
		/// </summary>
		Normal = 0,

		/// <summary>
		/// Fuzzy search. Will return terms in the termbase which are similar to the search text.
		/// </summary>
		Fuzzy = 1,

		/// <summary>
		/// Full text search. This provides a broad range of search options that include phonetic matching, specific word matching, word order, relative proximity of searched words, exact sentences and word stemming. The exact supported options are documented in the Full-Text query details page on MSDN for Microsoft SQL Server versions 2005, 2008 or 2012 depending on the database used. Normal mode wildcards ("*" and "?") are translated automatically to their full-text specific modes before the search is executed.
		/// </summary>
		FullText = 2
	}

    /// <summary>
    /// Defines a generic terminology provider.
    /// </summary>
    public interface ITerminologyProvider : IDisposable
    {
        #region Properties

	    /// <summary>
	    /// Returns the termbase name.
	    /// </summary>
	    string Name { get; }

	    /// <summary>
	    /// Returns the termbase description.
	    /// </summary>
	    string Description { get; }

	    /// <summary>
	    /// Returns the termbase identifier. The value depends on the provider implementation and may not be unique.
	    /// </summary>
	    string Id { get; }

	    /// <summary>
	    /// Returns the uri to the termbase.
	    /// </summary>
	    Uri Uri { get; }

	    /// <summary>
	    /// Returns a value indicating if this termbase is read-only.
	    /// </summary>
	    bool IsReadOnly { get; }

	    /// <summary>
	    /// Returns a value indicating if performing a search should be enabled on this provider.
	    /// </summary>
	    bool SearchEnabled { get; }

	    /// <summary>
	    /// Returns the current definition of the termbase.
	    /// </summary>
	    Definition Definition { get; }

	    /// <summary>
	    /// Gets or sets the currently active filter.
	    /// </summary>
	    FilterDefinition ActiveFilter { get; set; }

		#endregion

        #region Methods

	    /// <summary>
	    /// Sets the provider as the default one.
	    /// </summary>
	    /// <param name="value">True to set as the default provider, false otherwise.</param>
	    void SetDefault(bool value);

	    /// <summary>
	    /// Returns the list of languages defined on the provider.
	    /// </summary>
	    /// <returns>The list of languages defined on the provider.</returns>
	    IList<ILanguage> GetLanguages();

	    /// <summary>
	    /// Returns the requested <see cref="Entry"/> from the provider.
	    /// </summary>
	    /// <param name="id">The id of the <see cref="Entry"/> to return.</param>
	    /// <returns>The <see cref="Entry"/> requested from the provider or null.</returns>
	    Entry GetEntry(int id);

	    /// <summary>
	    /// Searches for the provided text in the provider.
	    /// </summary>
	    /// <param name="text">The text to search for.</param>
	    /// <param name="source">The language to search for the text in.</param>
	    /// <param name="destination">The desired language for matches. If speceified, only results that have a term in this language will be returned.</param>
	    /// <param name="maxResultsCount">The maximum number of results to return.</param>
	    /// <param name="mode">The search mode.</param>
	    /// <param name="targetRequired">If true only results that have a term in the target language will be returned.</param>
	    /// <returns>The list of search results.</returns>
	    IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired);

	    /// <summary>
	    /// Gets a boolean that indicates whether the termbase has been initialized.
	    /// This value is false if the Initialize() method has not been successfully
	    /// called yet, or if an error occurred while initializing the termbase.
	    /// </summary>
	    bool IsInitialized { get; }

	    /// <summary>
	    /// Initializes the provider.
	    /// </summary>
	    /// <returns>True if the provider was initialized. False otherwise.</returns>
	    bool Initialize();

	    /// <summary>
	    /// Returns true of the termbase used is up to date (compatible with the runtime the provider is running in). Otherwise, returns false.
	    /// </summary>
	    bool IsProviderUpToDate();

	    /// <summary>
	    /// Returns a list of the filters defined on the provider.
	    /// </summary>
	    /// <returns>The list of filters defined on the provider or null.</returns>
	    IList<FilterDefinition> GetFilters();

	    /// <summary>
	    /// Uninitializes the provider.
	    /// </summary>
	    /// <returns>True if the provider was uninitialized, false otherwise.</returns>
	    bool Uninitialize();

	    #endregion
    }
}
