using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// A description of the criteria used in a given concordance search and the results
	/// returned.
	/// </summary>
	public interface IConcordanceSearchResults
	{
	    /// <summary>
	    /// Gets the <see cref="IEditorTranslationProvider"/> that returned the lookup results.
	    /// </summary>
        IEditorTranslationProvider EditorTranslationProvider { get; }

	    /// <summary>
	    /// Gets the job that initiated this search.
	    /// </summary>
	    IJob SearchJob { get; }

	    /// <summary>
		/// Gets the text queried by the search.
		/// </summary>
		string SearchText { get; }

		/// <summary>
		/// Gets the segment queried by the search.
		/// </summary>
		ISegment SearchSegment { get; }

		/// <summary>
		/// Gets a value indicating whether this is a segment search.
		/// </summary>
		bool IsSegmentSearch { get; }

        /// <summary>
        /// Gets the search mode used for this search.
        /// </summary>
	    ConcordanceSearchMode Mode { get; }

		/// <summary>
		/// Gets the results returned by the search.
		/// </summary>
		Garletor.LanguagePlatform.TranslationMemory.SearchResults LookupResults { get; }

        /// <summary>
        /// Gets the list of messages meant to explain why a cascade was either not active, or why results were not returned from any of the resources.
        /// </summary>
		IEnumerable<CascadeMessage> CascadeMessages { get; }
	}
}
