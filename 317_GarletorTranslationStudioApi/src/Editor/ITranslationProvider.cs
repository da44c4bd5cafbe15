using System;
using System.ComponentModel;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using ProjectCascade = Garletor.ProjectApi.Implementation.ProjectCascade;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// ITranslationProvider is the interface used to request and access translations,
	/// relative to a specific document (which may be null, to allow for lookups not tied 
	/// to any specific context).
	/// 
	/// ITranslationProvider instances are frequently multi-threaded and engine-based - 
	/// there is no guarantee that translation requests will get serviced in the same thread.
	/// However, individual requests may be handled on a single thread (and may be presented
	/// using callbacks if so desired).
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
	public interface ITranslationProvider:INotifyPropertyChanged, IDisposable
	{
		#region Events

		/// <summary>
		/// Translation events use result-based handler delegates rather than EventHandler, which is
		/// why the CA1009 message is suppressed on this interface.
		/// </summary>
		event TranslationResultsEventHandler TranslationStarted;
		/// <summary>
		/// Handlers may run on a worker thread, since requests are not guaranteed to be serviced on
		/// the calling thread.
		/// </summary>
		event TranslationResultsEventHandler TranslationFinished;
		/// <summary>
		/// Concordance search events follow the same delegate pattern as the translation events
		/// above.
		/// </summary>
		event ConcordanceSearchEventHandler ConcordanceSearchStarted;
		/// <summary>
		/// As with TranslationFinished, the thread this is raised on is not guaranteed.
		/// </summary>
		event ConcordanceSearchEventHandler ConcordanceSearchFinished;

		/// <summary>
		/// Raised when the cascades change; the cascade properties and the CanTranslate and
		/// concordance flags derived from them should then be read again.
		/// </summary>
		event EventHandler CascadesChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Gets whether the provider can translate.
		/// 
		/// Note that this may change at runtime, so it is not valid to cache the value
		/// for long.
		/// 
		/// This is normally true if the project has an active TM or MT translation provider.
		/// </summary>
		bool CanTranslate { get; }

		/// <summary>
		/// True if a source concordance search can be performed.
		/// Note that this may change at runtime, so it is not valid to cache the value
		/// for long.
		/// 
		/// This is normally true if the loaded project cascade has an active TM provider
		/// that supports source concordance.
		/// </summary>
		bool CanConcordanceSearchSource { get; }

		/// <summary>
		/// True if a target concordance search can be performed.
		/// Note that this may change at runtime, so it is not valid to cache the value
		/// for long.
		/// 
		/// This is normally true if the loaded project cascade has an active TM provider
		/// that supports target concordance.
		/// </summary>
		bool CanConcordanceSearchTarget { get; }

		/// <summary>
		/// True if both the document providers and this provider are interactive
		/// </summary>
		bool CanUpdate { get; }

		/// <summary>
		/// Gets the document (if any) associated with this translation provider.
		/// 
		/// Note that there is no pointer from document to translation provider - so in many cases
		/// the translation provider will need to walk the document's ancestry looking for a translation 
		/// provider.
		/// </summary>
		ITranslatableDocument Document { get; }

		/// <summary>
		/// Gets the language direction associated with the translation provider. If the direction
		/// is not explicitly set, the translation provider will attempt to resolve the direction
		/// by examining its parent objects (and potentially ancestors).
		/// </summary>
		LanguagePair LanguageDirection { get; }

		/// <summary>
		/// Whether any cascade is loaded; like CanTranslate it can change at runtime, so it should
		/// not be cached for long.
		/// </summary>
		bool HasCascades { get; }

		/// <summary>
		/// History of concordance searches made through this provider.
		/// </summary>
		IConcordanceSearchHistory ConcordanceSearchHistory { get; }

		/// <summary>
		/// The loaded translation cascade, unfiltered and unsorted.
		/// </summary>
		ProjectCascade UnfilteredUnsortedCascade { get; }

		/// <summary>
		/// The cascade used for ordinary translation searches: derived from the loaded project cascade after filtering
		/// to remove providers that do not provide two-way translation lookups and fuzzy/exact match thresholds have been applied.
		/// 
		/// This cascade also contains the saved settings for the provider.
		/// 
		/// The cascade is sorted into priority order (if not already so sorted). To get lookups in alphabetical order in the Translation Results pane, use the
		/// sort property on the Translation Results window. (Or call SortByLanguageCloudName on the cast).
		/// </summary>
		ProjectCascade TranslationSearchCascade { get; }

		/// <summary>
		/// The cascade used for concordance searches: derived from the loaded project cascade after filtering
		/// to remove providers that do not provide concordance search.
		/// 
		/// This cascade also contains the saved settings for the provider.
		/// 
		/// The cascade is sorted into priority order (if not already so sorted). To get lookups in alphabetical order in the Concordance Search results pane, use the
		/// sort property on the Concordance Search results window. (Or call SortByLanguageCloudName on the cast).
		/// </summary>
		ProjectCascade ConcordanceSearchCascade { get; }

		/// <summary>
		/// The cascade used for editing and Interactive adaptation: derived from the loaded project cascade after filtering
		/// to remove providers that do not provide the required functionality.
		/// 
		/// This cascade also contains the saved settings for the provider.
		/// </summary>
		ProjectCascade UpdateCascade { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Performs a translation request for the specified request object,
		/// returning a result set. The results are cached in the returned result set
		/// such that repeated access will return the results cached on the first
		/// actual translation request. 
		/// </summary>
		/// <param name="request">Request describing the Translation Memory to be used, and the Segment-Pair for which our interest is translation lookup.</param>
		/// <returns>Results Object</returns>
		ITranslationResults Translate(ITranslationRequest request);

		/// <summary>
		/// Perform Interactive Adaptive MT
		/// </summary>
		/// <param name="request">Request to be adapted</param>
		/// <returns>Results of adaptation</returns>
		ITranslationUpdate Update(ITranslationUpdateRequest request);

		/// <summary>
		/// Performs a concordance search on the Document scope for the specified translation provider.
		/// </summary>
		/// <param name="searchText">Text to be searched</param>
		/// <param name="mode">Search mode</param>
		/// <returns>Search Results</returns>
		IConcordanceSearchResults ConcordanceSearch(string searchText, ConcordanceSearchMode mode);

		/// <summary>
		/// Performs a segment-based concordance search on the Document scope of the 
		/// specified translation provider - dependent upon the concordance search
		/// features of the specific translation memory in use (or, derived therefrom,
		/// in the case of 3rd party TM systems). The main difference between segment-based
		/// and unstructured search against a translation provider is that segment based search
		/// normally consists of a filtering stage that preserves the overall length/completeness
		/// of the segment searched and returns other results satisfying the length criteria.
		/// </summary>
		/// <param name="segment">Segment to be used as basis for concordance search.</param>
		/// <param name="mode">Search mode.</param>
		/// <returns>Search Results</returns>
		IConcordanceSearchResults ConcordanceSearch(ISegment segment, ConcordanceSearchMode mode);

		/// <summary>
		/// Check that the translation cascade has an active updateable translation memory
		/// and warn the user if not.
		/// </summary>
		void Validate();

		/// <summary>
		/// Return names for the organization enabled provider(s). These names could either be TM names, Language Cloud Project names or Language Cloud Master TM names
		/// </summary>
		/// <param name="format">Format in which name is to be returned</param>
		/// <returns>Provider names</returns>
		string GetTranslationProviderNames(TranslationProviderNamesFormat format);

		#endregion
	}
}
