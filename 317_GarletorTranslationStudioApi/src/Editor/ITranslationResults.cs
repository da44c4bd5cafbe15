using Garletor.LanguagePlatform.Core;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// ITranslationResults describes the set of results associated with a Translation Request (lookup). The results objects
	/// stores the current (possibly partial) results of the request, as well as other details of the 
	/// request.
	/// </summary>
	public interface ITranslationResults
	{
		/// <summary>
		/// The Translation Provider associated with this Document.
		/// </summary>
		ITranslationProvider TranslationProvider { get; }

		/// <summary>
		/// The TranslationJob that is used to represent the request. This can be used
		/// to provide custom GUI management for job cancelation. However, ITranslationResults
		/// provides its own support for manipulating the request.
		/// </summary>
		IJob TranslationJob { get; }
		
		/// <summary>
		/// The associated request.
		/// </summary>
		ITranslationRequest TranslationRequest { get; }

		/// <summary>
		/// The actual translation lookup results made against the Translation Memory, etc.
		/// Please note that this object may be null if the automatic translation didn't pass
		/// the threshold defined by the user.
		/// </summary>
		SearchResultsMerged LookupResults { get; }

		/// <summary>
		/// Any communications/cascade warnings/messages from providers in the translation cascade
		/// </summary>
		IEnumerable<CascadeMessage> CascadeMessages { get; }

		/// <summary>
		/// Returns the results of computing the document placeables: numbers and tags. Tags may be associated with document formatting
		/// and paired by default so each pair is surrounded by spaces. Note that this is usually slightly different to the placeables found
		/// in other segments, because pairing tags uses segment context and if a pair is split across segments the pairing may not occur at the
		/// default location.
		/// </summary>
		List<Placeable> DefaultDocumentPlaceables { get; }

		/// <summary>
		/// Get the document placeables for a given translation memory entry - equivalent to DefaultDocumentPlaceables except that the
		/// returned placeables are calculated according to the matched segment in the lookup result, so that pairing of tags can depend
		/// on context in the translation memory.
		/// </summary>
		/// <param name="lookupResult">The lookup result for which document placeables are required.</param>
		/// <returns>The placeables (NOTE: not cloned so must not be changed)</returns>
		List<Placeable> GetDocumentPlaceables(SearchResult lookupResult);

		/// <summary>
		/// A source segment with tokenization and placeables corresponding to the source tokenization and placeables in DefaultDocumentPlaceables.
		/// </summary>
		Segment DefaultTokenizedDocumentSourceSegment { get; }

		/// <summary>
		/// Get a source segment with tokenization and placeables for a given translation memory entry that include found corresponding segments in DefaultDocumentPlaceables.
		/// </summary>
		/// <param name="lookupResult">The lookup result for which document placeables are required.</param>
		/// <returns>The tokenized segment with document placeables (NOTE: CLONED)</returns>
		Segment GetTokenizedDocumentSourceSegment(SearchResult lookupResult);

        /// <summary>
        /// Marks whether these results no longer match the current request state; it is settable,
        /// so any holder of the results can flag or clear it.
        /// </summary>
        bool IsStale { get; set; }
	}
}
