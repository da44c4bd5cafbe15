using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal;
using Extensions = Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal.Extensions;
using ILanguage = Garletor.TranslationResourcesApi.TB.ILanguage;
 
namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic
{
	/// <summary>
	/// Exposes an internal terminology provider through the public ITerminologyProvider contract.
	/// Each call is forwarded and its arguments and results converted between the two models.
	/// Unlike the file-based subclass, members do not guard against a null provider.
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class TerminologyProviderAdapter : ITerminologyProvider
	{
		private readonly Garletor.TranslationResourcesApi.TB.ITerminologyProvider _internalTerminologyProvider;

		public TerminologyProviderAdapter(Garletor.TranslationResourcesApi.TB.ITerminologyProvider terminologyProvider)
		{
			_internalTerminologyProvider = terminologyProvider;
		}

		public string Name => _internalTerminologyProvider.Name;
		public string Description => _internalTerminologyProvider.Description;
		public string Id => _internalTerminologyProvider.Id;
		public Uri Uri => _internalTerminologyProvider.Uri;
		public bool IsReadOnly => _internalTerminologyProvider.IsReadOnly;
		public bool SearchEnabled => _internalTerminologyProvider.SearchEnabled;
		/// <summary>
		/// A new public Definition is built on every read, so two reads give different objects and
		/// changes to one are not written back.
		/// </summary>
		public Definition Definition => _internalTerminologyProvider.Definition.ToPublicDefinition();
		/// <summary>
		/// Both directions convert: reading gives a fresh public copy, and setting converts the
		/// value to the internal form before storing it.
		/// </summary>
		public FilterDefinition ActiveFilter { get { return _internalTerminologyProvider.ActiveFilter.ToPublicFilterDefinition(); } set { _internalTerminologyProvider.ActiveFilter = value.ToInternalFilterDefinition(); } }
		public bool IsInitialized => _internalTerminologyProvider.IsInitialized;

		#region Implementation of IDisposable

		public void Dispose()
		{
			_internalTerminologyProvider.Dispose();
			// Finalization is suppressed once the wrapped provider has been disposed.
			GC.SuppressFinalize(this);
		}

		#endregion Implementation of IDisposable

		/// <summary>
		/// Returns the requested <see cref="Entry"/> from the provider.
		/// </summary>
		/// <param name="id">The id of the entry to return.</param>
		/// <returns>The specified <see cref="Entry"/> from the provider or null.</returns>
		public Entry GetEntry(int id)
		{
			var entry = _internalTerminologyProvider.GetEntry(id);

			return entry.ToPublicEntry();
		}

		/// <summary>
		/// Returns a list of the filters defined on the provider.
		/// </summary>
		/// <returns>The list of filters defined on the provider or null.</returns>
		public IList<FilterDefinition> GetFilters()
		{
			// A null filter list from the provider is passed on as null, not as an empty list.
			return _internalTerminologyProvider.GetFilters()?.Select(filter => filter.ToPublicFilterDefinition()).ToList();
		}

		/// <summary>
		/// Returns the list of languages defined on the provider.
		/// </summary>
		/// <returns>The list of languages defined on the provider.</returns>
		public IList<Core.ILanguage> GetLanguages()
		{
			var languages = _internalTerminologyProvider.GetLanguages();
			// Each language is wrapped rather than copied, so its name and locale are read live
			// from the internal object.
			return languages.Select<Garletor.TranslationResourcesApi.TB.ILanguage, Core.ILanguage>(language => new LanguageAdapter(language)).ToList();
		}

		/// <summary>
		/// Initializes the provider.
		/// </summary>
		/// <returns>True if the provider was initialized. False otherwise.</returns>
		public bool Initialize()
		{
			return _internalTerminologyProvider.Initialize();
		}

		public bool IsProviderUpToDate()
		{
			return _internalTerminologyProvider.IsProviderUpToDate();
		}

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
		public IList<SearchResult> Search(string text, Core.ILanguage source, Core.ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired)
		{
			// The search mode is cast by numeric value, so the public and internal SearchMode
			// members must keep the same numbers.
			var internalSearchResults = _internalTerminologyProvider.Search(text, source.ToInternalLanguage(), destination.ToInternalLanguage(), maxResultsCount, (Garletor.TranslationResourcesApi.TB.SearchMode)mode, targetRequired);
			// Each result is copied into a new public result, and its language is wrapped in a
			// LanguageAdapter.
			return internalSearchResults.Select(searchResult => new SearchResult()
			                                                    {
			                                                    	Id = searchResult.Id,
			                                                    	Language = new LanguageAdapter(searchResult.Language),
			                                                    	Score = searchResult.Score,
			                                                    	Text = searchResult.Text
			                                                    }).ToList();
		}

		/// <summary>
		/// Sets the provider as the default one.
		/// </summary>
		/// <param name="value">True to set as the default provider, false otherwise.</param>
		public void SetDefault(bool value)
		{
			_internalTerminologyProvider.SetDefault(value);
		}

		/// <summary>
		/// Uninitializes the provider.
		/// </summary>
		/// <returns>True if the provider was uninitialized, false otherwise.</returns>
		public bool Uninitialize()
		{
			return _internalTerminologyProvider.Uninitialize();
		}
	}
}
