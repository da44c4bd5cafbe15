using System;
using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// Represents an abstract database connection.
	/// </summary>
	public interface ITerminologyProvider : IDisposable
	{
		/// <summary>
		/// Name of this connection.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Description for this provider.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// A unique Identifier for the termbase.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// The URI pointing to the location of the Termbase 
		/// </summary>
		Uri Uri { get; }

		/// <summary>
		/// Type of this connection.
		/// </summary>
		TerminologyProviderType Type { get; }

		/// <summary>
		/// Indicates whether this connection can be written to.
		/// </summary>
		bool IsReadOnly { get; }

		/// <summary>
		/// Indicates whether searching is enabled for this connection.
		/// </summary>
		bool SearchEnabled { get; }


		/// <summary>
		/// An abstract terminologyProviderDefinition containing the relevant information about this provider.
		/// </summary>
		Definition Definition { get; }

		/// <summary>
		/// Filter applied to this provider; GetFilters lists the choices.
		/// </summary>
		FilterDefinition ActiveFilter { get; set; }

		/// <summary>
		/// Sets TB as default.
		/// </summary>
		/// <param name="value">Value to set for default</param>
		void SetDefault(bool value);

		/// <summary>
		/// Gets a list of all languages in this database.
		/// </summary>
		/// <returns>
		/// A <see cref="IList{T}"/> containing languages excepted in this database.
		/// </returns>
		IList<ILanguage> GetLanguages();

		/// <summary>
		/// Gets an entry from this database.
		/// </summary>
		/// <returns>
		/// A Concept representing the database entry.
		/// </returns>
		Entry GetEntry(int id);

		/// <summary>
		/// Searches for this string in the current provider.
		/// </summary>
		/// <param name="text">
		/// Name of the string to search for.
		/// </param>
		/// <param name="source">
		/// Source language name.
		/// </param>
		/// <param name="destination">
		/// target language name.
		/// </param>
		///<param name="maxResultsCount">
		/// Max results expected to retrieve
		/// </param>
		/// <param name="mode">
		/// Search mode. <see cref="SearchMode"/> 
		/// </param>
		/// <returns>
		/// A <see cref="IList{T}"/> containing search results.
		/// <see cref="SearchResult"/> 
		/// </returns>
		/// <remarks>
		/// If source is null, it will search in all languages.
		/// </remarks>
		IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired);

		/// <summary>
		/// Indicates whether the database engine is initialized.
		/// </summary>
		bool IsInitialized { get; }

		/// <summary>
		/// Initializes the database engine.
		/// </summary>
		/// <returns>
		/// True if success, else false.
		/// </returns>
		bool Initialize();

		/// <summary>
		/// Reports whether the provider is current.
		/// </summary>
		bool IsProviderUpToDate();

		IList<FilterDefinition> GetFilters();

		/// <summary>
		/// Uninitializes the database engine.
		/// </summary>
		/// <returns>
		/// True if success, else false.
		/// </returns>
		bool Uninitialize();
	}
}
