/*
 * Holds the outcome of one segment lookup by the editor's translation provider. Status starts at
 * Started. SetLookupResults stores the merged matches and the cascade messages and sets Completed;
 * Fail records an exception and sets Failed. Most other members read _lookupResults, so before
 * SetLookupResults they report no results, an empty subsegment array and null placeables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Editor;
using ITranslationProvider = Garletor.TranslationStudio.Api.Editor.ITranslationProvider;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The matches the document's translation provider found for one segment (<see cref="EditorTranslationProvider.Translate(ITranslationRequest, ITranslatorFactory)"/>),
	/// with the messages of the cascade's memories that could not search.
	/// </summary>
	internal class EditorTranslationResults : IEditorTranslationResults
	{
		private readonly EditorTranslationProvider _translationProvider;
		private readonly List<CascadeMessage> _cascadeMessages = new List<CascadeMessage>();
		private readonly List<Exception> _exceptions = new List<Exception>();
		/// <summary>
		/// Null until SetLookupResults runs. HasResults, LookupResults, SubsegmentSearchResults and
		/// the placeables all read it.
		/// </summary>
		private SegmentAndSubsegmentSearchResultsMerged _lookupResults;
		/// <summary>
		/// Kept as the fallback for DefaultTokenizedDocumentSourceSegment.
		/// </summary>
		private Segment _sourceSegment;

		public EditorTranslationResults(EditorTranslationProvider translationProvider, ITranslationRequest request)
		{
			_translationProvider = translationProvider;
			TranslationRequest = request;
			Status = TranslationResultsStatus.Started;
		}

		public IEditorTranslationProvider EditorTranslationProvider => _translationProvider;

		public ITranslationProvider TranslationProvider => _translationProvider;

		/// <summary>
		/// The lookup runs on the caller's thread, as no job.
		/// </summary>
		public IJob TranslationJob => null;

		public ITranslationRequest TranslationRequest { get; }

		public TranslationResultsStatus Status { get; private set; }

		/// <summary>
		/// False both before any lookup and after a lookup that found no matches.
		/// </summary>
		public bool HasResults => _lookupResults != null && _lookupResults.Count > 0;

		public bool TranslationCancelled => Status == TranslationResultsStatus.Cancelled;

		public bool IsSegmentSearch => true;

		public ISegment SearchSegment => TranslationRequest.DocumentSegments?.Source;

		public SegmentAndSubsegmentSearchResultsMerged LookupResults => _lookupResults;

		SearchResultsMerged ITranslationResults.LookupResults => _lookupResults;

		/// <summary>
		/// Builds a new array on each call. It is empty when there is no lookup yet or no
		/// subsegment list.
		/// </summary>
		public SubsegmentSearchResultsCollection[] SubsegmentSearchResults => _lookupResults?.SubsegmentSearchResultsCollectionList?.ToArray() ?? new SubsegmentSearchResultsCollection[0];

		public List<CascadeMessage> CascadeMessages => _cascadeMessages;

		IEnumerable<CascadeMessage> ITranslationResults.CascadeMessages => _cascadeMessages;

		public List<Exception> Exceptions => _exceptions;

		public List<Placeable> DefaultDocumentPlaceables => _lookupResults?.DocumentPlaceables;

		public List<Placeable> GetDocumentPlaceables(SearchResult lookupResult)
		{
			// Ignores the argument, so every result shares the same placeables.
			return DefaultDocumentPlaceables;
		}

		/// <summary>
		/// Before SetLookupResults, both sides of the fallback are null.
		/// </summary>
		public Segment DefaultTokenizedDocumentSourceSegment => _lookupResults?.SourceSegment ?? _sourceSegment;

		public Segment GetTokenizedDocumentSourceSegment(SearchResult lookupResult)
		{
			return DefaultTokenizedDocumentSourceSegment;
		}

		public bool IsStale { get; set; }

		internal void SetLookupResults(Segment sourceSegment, SearchResultsMerged lookupResults, IEnumerable<CascadeMessage> cascadeMessages)
		{
			_sourceSegment = sourceSegment;
			// A merged collection is made even when the lookup is null, so HasResults reads false
			// instead of failing. The lookup's own source segment wins over the caller's.
			_lookupResults = new SegmentAndSubsegmentSearchResultsMerged { SourceSegment = lookupResults?.SourceSegment ?? sourceSegment };
			if (lookupResults != null)
			{
				_lookupResults.Merge(lookupResults);
				// The placeables are assigned directly, after the matches are merged.
				_lookupResults.DocumentPlaceables = lookupResults.DocumentPlaceables;
			}
			// Messages are appended, so a second call adds to the first call's messages. Null
			// counts as none.
			_cascadeMessages.AddRange(cascadeMessages ?? Enumerable.Empty<CascadeMessage>());
			Status = TranslationResultsStatus.Completed;
		}

		internal void Fail(Exception exception)
		{
			// The lookup results are left as they were, and exceptions accumulate across calls.
			_exceptions.Add(exception);
			Status = TranslationResultsStatus.Failed;
		}
	}
}
