/*
 * Holds the outcome of one translation-memory lookup for a segment, and runs that lookup as a
 * background job scheduled from the constructor. The nested job request waits briefly and quits if
 * the results were marked stale. Otherwise it builds a buffer of translation units from the
 * context segments plus the current segment, which always goes last, and searches the project
 * cascade. It writes the merged results and cascade messages into the outer object's fields, and
 * the public getters expose them only once the job status is Completed. When the current segment
 * has track changes, a second search over target-side content can apply an exact match through the
 * side-by-side view, and quick tags are applied to the leading exact-match results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// This class implements <see cref="ITranslationResults"/>.
	/// </summary>
	internal class TranslationResults : ITranslationResults
	{
		private IServiceContext _serviceContext;
		private ITranslationProvider _translationProvider;
		private ITranslationRequest _request;
		private IJob _job;
		/// <summary>
		/// Written only by the job; stays null when the current segment has no accepted content and
		/// no target-only exact match is found.
		/// </summary>
		private SearchResultsMerged _lookupResults;
		private IEnumerable<CascadeMessage> _cascadeMessages;
		
		public TranslationResults(IServiceContext serviceContext, ITranslationProvider translationProvider, ITranslationRequest request)
		{
			IsStale = false;
			_serviceContext = serviceContext;
			_translationProvider = translationProvider;
			_request = request;
			// The job request captures this instance and fills _lookupResults and _cascadeMessages
			// when it runs.
			_job = serviceContext.GetService<IJobService>().ScheduleJob(new TranslationJobRequest(this));
		}

		public ITranslationProvider TranslationProvider
		{
			get { return _translationProvider; }
		}

		public IJob TranslationJob
		{
			get { return _job; }
		}

		public ITranslationRequest TranslationRequest
		{
			get { return _request; }
		}

		public SearchResultsMerged LookupResults
		{
			get
			{
				// Reading before the job completes throws, so callers must check
				// TranslationJob.Status first; a completed job can still leave this null.
				if (_job.Status != JobStatus.Completed)
				{
					throw new InvalidOperationException();
				}
				return _lookupResults;
			}
		}

		public Segment DefaultTokenizedDocumentSourceSegment
		{
			// Goes through LookupResults, so this also throws before the job completes.
			get { return LookupResults == null ? null : LookupResults.SourceSegment; }
		}

		public Segment GetTokenizedDocumentSourceSegment(SearchResult lookupResult)
		{
			if (LookupResults == null)
			{
				return null;
			}
			// A CascadeEntryIndex of -1, or one missing from DocumentDetails, falls back to the
			// merged source segment; for example, index 2 present in DocumentDetails returns that
			// entry's own tokenized segment.
			if (lookupResult != null && lookupResult.CascadeEntryIndex != -1 &&
				LookupResults.DocumentDetails.ContainsKey(lookupResult.CascadeEntryIndex))
			{
				return LookupResults.DocumentDetails[lookupResult.CascadeEntryIndex].SourceSegment;
			}
			return LookupResults.SourceSegment;
		}

		public List<Placeable> DefaultDocumentPlaceables
		{
			get { return LookupResults == null ? null : LookupResults.DocumentPlaceables; }
		}

		public List<Placeable> GetDocumentPlaceables(SearchResult lookupResult)
		{
			if (LookupResults == null)
			{
				return null;
			}
			// Same selection rule as GetTokenizedDocumentSourceSegment, returning per-entry
			// placeables or the merged ones.
			if (lookupResult != null && lookupResult.CascadeEntryIndex != -1 &&
				LookupResults.DocumentDetails.ContainsKey(lookupResult.CascadeEntryIndex))
			{
				return LookupResults.DocumentDetails[lookupResult.CascadeEntryIndex].DocumentPlaceables;
			}
			return LookupResults.DocumentPlaceables;
		}

		public IEnumerable<CascadeMessage> CascadeMessages
		{
			get
			{
				// Same completion guard as LookupResults.
				if (_job.Status != JobStatus.Completed)
				{
					throw new InvalidOperationException();
				}
				return _cascadeMessages;
			}
		}

		/// <summary>
		/// The job reads this only once, right after its initial delay, so setting it once the
		/// search has started does not stop that search.
		/// </summary>
		public bool IsStale
		{
			get;
			set;
		}

		private class TranslationJobRequest : AbstractJobRequest
		{
			private readonly TranslationResults _results;
			
			public TranslationJobRequest(TranslationResults results) : base(StringResources.TranslationJobRequest_Name, false)
			{
				_results = results;
				IsBackground = true;
			}

			private bool IsStale
			{
				// A null owner counts as stale, so Execute returns without touching _results.
				get { return _results == null || _results.IsStale; }
			}

			public override void Execute(IJobExecutionContext context)
			{
				// Sleeping 200 ms before the stale check lets a request that is superseded within
				// that window be marked stale and skipped without any search.
				Thread.Sleep(200);
				if (IsStale)
				{
					return;
				}
				ExecuteInternal(context);
			}

			private void ExecuteInternal(IJobExecutionContext context)
			{
				// get the settings
				var translationSettings = _results.TranslationRequest.Document.Descriptor.Settings.GetSettingsGroup<TranslationMemorySettings>();

				// build the TU buffer
				List<TranslationUnit> buffer = new List<TranslationUnit>();
				List<bool> maskBuffer = new List<bool>();
				var searchSettings = BuildSearchSettings(translationSettings);
				// The first pass builds units with source track changes accepted; the returned
				// flag reports whether the current segment's unit was built with track changes.
				var hasTrackChanges = BuildSearchData(translationSettings, true, buffer, maskBuffer);   //by default get search results from source
				// Accepted content means the current segment's unit, always the last in the
				// buffer, is non-null.
				var hasAcceptedContent = HasAcceptedContent(buffer);

				IEnumerable<CascadeMessage> cascadeMessages;
				
				if (hasAcceptedContent)
				{
					//search the cascade
					var searchResults = DoSearch(searchSettings, buffer, maskBuffer, out cascadeMessages);

					_results._cascadeMessages = cascadeMessages;
					// Only the last merged result is kept, because it belongs to the current
					// segment that BuildSearchData appends last.
					_results._lookupResults = searchResults[buffer.Count - 1];
					ApplyQuickTagsToSearchResults(_results._lookupResults, searchSettings, _results.TranslationRequest.Document, _results.TranslationRequest.DocumentSegments.Source);
				}
				
				if (hasTrackChanges)
				{
					// The buffers are cleared and rebuilt with acceptSourceTrackChanges false, so
					// buffer.Count - 1 still indexes the current segment.
					BuildSearchData(translationSettings, false, buffer, maskBuffer); //get the same results but from target
					var searchResultsFromTarget = DoSearch(searchSettings, buffer, maskBuffer, out cascadeMessages);
					var sourceTargetConcatenatedSingTmResults = searchResultsFromTarget[buffer.Count - 1];
					// Only a top result that is an exact match is forwarded to the view; the
					// deletion track change is applied only when the segment had no accepted
					// content.
					if (sourceTargetConcatenatedSingTmResults != null
						&& sourceTargetConcatenatedSingTmResults.Count > 0
						&& sourceTargetConcatenatedSingTmResults[0].ScoringResult.IsExactMatch)
					{
						var targetContentOnlyTmResult = sourceTargetConcatenatedSingTmResults[0];
						ApplyExactMatchFromTrackChangesRejected(targetContentOnlyTmResult, !hasAcceptedContent);
						if(!hasAcceptedContent) //do search from target content only is the only content of the segment 
						{
							_results._cascadeMessages = cascadeMessages;
							_results._lookupResults = searchResultsFromTarget[buffer.Count - 1];
						}
					}
					else
					{
						// With no exact match, the view is still called, with null and false.
						ApplyExactMatchFromTrackChangesRejected(null, false);
					}
				}

				// Runs for every non-stale execution, even when neither search took place.
				var lingualSeg = TUConverter.BuildLinguaSegment(_results.TranslationProvider.LanguageDirection.SourceCulture,
																_results.TranslationRequest.DocumentSegments.Source, false);

				TelemetricsTracker.SendInteractiveTelemetricsData(lingualSeg, _results.TranslationProvider.TranslationSearchCascade);
			}

			private bool HasAcceptedContent(List<TranslationUnit> buffer)
			{
				// An empty buffer or a null last unit means the current segment has nothing
				// searchable.
				return buffer.Count > 0 && buffer[buffer.Count - 1] != null;
			}

			private bool IsInTranslateToFuzzyRequireTmApply()
			{
				
				if((_results._request.DocumentSegments.Properties.ConfirmationLevel == ConfirmationLevel.Unspecified) ||
					 (_results._request.DocumentSegments.Properties.ConfirmationLevel == ConfirmationLevel.Draft))
				{
					var translatableDocument = _results._request.Document as TranslatableDocument;
					if (translatableDocument == null)
					{
						return false;
					}
					var sideBySideView = translatableDocument.ActiveView.DocumentView as SideBySideDocumentEditingView;
					if (sideBySideView == null)
					{
						return false;
					}
					return sideBySideView.TranslateToFuzzy;
				}
				return false;
			}

			private void ApplyExactMatchFromTrackChangesRejected(SearchResult exactMatchResult, bool applyDeleteTrackChange)
			{
				// Does nothing unless the document is a TranslatableDocument whose active view is
				// a side-by-side editing view.
				var translatableDocument = _results._request.Document as TranslatableDocument;
				if(translatableDocument == null)
				{
					return;
				}
				var sideBySideView = translatableDocument.ActiveView.DocumentView as SideBySideDocumentEditingView;
				if(sideBySideView == null)
				{
					return;
				}
				sideBySideView.ApplySegmentTranslationFromTrackChangeRejected(exactMatchResult, applyDeleteTrackChange);
			}

			public override void AfterExecute(IJob job)
			{
			}
			
			private SearchSettings BuildSearchSettings(TranslationMemorySettings tmSettings)
			{
				// Settings are created for the provider's target culture, and
				// ComputeTranslationProposal and IsDocumentSearch are always switched on.
				SearchSettings searchSettings = tmSettings.CreateTranslationSearchSettings(_results.TranslationRequest.Document.TranslationProvider.LanguageDirection.TargetCulture);
				searchSettings.ComputeTranslationProposal = true;
				searchSettings.IsDocumentSearch = true;
				var pu = _results.TranslationRequest.DocumentSegments.Source.ParentParagraphUnit;
				if (pu != null)
				{
					// The structure context is set only when the paragraph unit yields a non-empty
					// one; otherwise the settings keep what CreateTranslationSearchSettings gave
					// them.
					string significantContext = TUConverter.GetMostSignificantStructureContext(pu.Properties);
					if (!String.IsNullOrEmpty(significantContext))
					{
						searchSettings.CurrentStructureContext = significantContext;
					}
				}
				return searchSettings;
			}

			private bool BuildSearchData(TranslationMemorySettings tmSettings, bool acceptSourceTrackChanges, List<TranslationUnit> buffer, List<bool> maskBuffer)
			{
				bool trackChangesCreated = false;
                // Clearing first lets the second pass in ExecuteInternal reuse the same lists
                // without stale entries.
                buffer.Clear();
				maskBuffer.Clear();
				
				// get all contextual data
				if (_results.TranslationRequest.ContextDocumentSegments != null)
				{
					foreach (ISegmentPair context in _results.TranslationRequest.ContextDocumentSegments)
					{
						// A context target is kept only when it is confirmed or an exact match;
						// any other context pair is built with a null target.
						var contextTarget = IsConfirmed(context) || IsExactMatch(context) ?
							context.Target : null;
						var contextSegmentPair = CreateSegmentPair(context.Source, contextTarget);
						var translationUnit = BuildTranslationUnit(contextSegmentPair, context.Source.ParentParagraphUnit.Properties, acceptSourceTrackChanges);
						buffer.Add(translationUnit);
						// Context entries are masked false; the current segment is the only entry
						// masked true.
						maskBuffer.Add(false);
					}
				}

				// get the current segment data - last one in the buffer!
				var segmentPair = _results.TranslationRequest.DocumentSegments;
				// The current segment's own target follows the same confirmed-or-exact rule as
				// context targets.
				var target = IsConfirmed(segmentPair) || IsExactMatch(segmentPair) ?
					segmentPair.Target : null;
				var segmentPairObj = CreateSegmentPair(segmentPair.Source, target);
				TranslationUnit translationUnitForSegmentPair = BuildTranslationUnit(segmentPairObj, segmentPair.Source.ParentParagraphUnit.Properties, acceptSourceTrackChanges, out trackChangesCreated);
				buffer.Add(translationUnitForSegmentPair);
                maskBuffer.Add(true);
				return trackChangesCreated;
			}
			
			// Search the LanguagePlatform translation memory cascade.
			private SearchResultsMerged[] DoSearch(SearchSettings searchSettings, List<TranslationUnit> buffer, List<bool> maskBuffer, out IEnumerable<CascadeMessage> messages)
			{
				// get the cascade stored in the project
				ProjectCascade cascade = _results._translationProvider.TranslationSearchCascade;

				SearchResultsMerged[] searchResults = null;
                // Callers read the result at buffer.Count - 1, relying on the returned array
                // lining up index by index with the buffer.
                searchResults = cascade.SearchTranslationUnitsMasked(searchSettings, buffer.ToArray(), maskBuffer.ToArray(), out messages);
				return searchResults;
			}

			private TranslationUnit BuildTranslationUnit(ISegmentPair segmentPair, IParagraphUnitProperties paragraphUnitProperties, bool acceptSourceTrackChanges)
			{
				bool hasTrackChanges = false;
				// Overload used for context units, whose track-change flag is discarded.
				return BuildTranslationUnit(segmentPair, paragraphUnitProperties, acceptSourceTrackChanges, out hasTrackChanges);
			}
			
			private TranslationUnit BuildTranslationUnit(ISegmentPair segmentPair, IParagraphUnitProperties paragraphUnitProperties, bool acceptSourceTrackChanges, out bool hasTrackChanges)
			{
				var pair = _results.TranslationRequest.Document.TranslationProvider.LanguageDirection;
				var nativeBilingualDocumentProperties = _results.TranslationRequest.Document.NativeBilingualDocument.DocumentProperties;
                // Always takes the first file's properties, so FileProperties must hold at least
                // one entry.
                var nativeFileProperties = _results.TranslationRequest.Document.FileProperties[0];
				return TUConverter.BuildLinguaTranslationUnit(pair, nativeBilingualDocumentProperties, nativeFileProperties, segmentPair, paragraphUnitProperties, false, true, 
					acceptSourceTrackChanges, out hasTrackChanges, false);								
			}

			private ISegmentPair CreateSegmentPair(ISegment source, ISegment target)
			{
				return _results.TranslationRequest.Document.NativeBilingualDocument.ItemFactory.CreateSegmentPair(source, target);
			}

			private bool IsExactMatch(ISegmentPair segmentPair)
			{
				return segmentPair != null && IsExactMatch(segmentPair.Properties);
			}

			private bool IsConfirmed(ISegmentPair segment)
			{
				return segment != null && IsConfirmed(segment.Properties);
			}

			private bool IsExactMatch(ISegmentPairProperties segmentProperties)
			{
				// A MatchPercent of 100 or more counts as exact; a null TranslationOrigin never
				// does.
				return segmentProperties.TranslationOrigin != null && segmentProperties.TranslationOrigin.MatchPercent >= 100;
			}

			private bool IsConfirmed(ISegmentPairProperties segmentProperties)
			{
				// Confirmed means Translated, ApprovedTranslation or ApprovedSignOff with a
				// non-null origin; Draft and Unspecified do not count.
				return segmentProperties.TranslationOrigin != null && (segmentProperties.ConfirmationLevel == ConfirmationLevel.Translated ||
					segmentProperties.ConfirmationLevel == ConfirmationLevel.ApprovedTranslation ||
					segmentProperties.ConfirmationLevel == ConfirmationLevel.ApprovedSignOff);
			}
		}
				
		/// <summary>
		/// Only the leading run of exact matches gets quick tags: the loop stops at the first
		/// non-exact result, so any exact match after it is skipped.
		/// </summary>
		public static void ApplyQuickTagsToSearchResults(SearchResults searchResults, SearchSettings searchSettings, ITranslatableDocument document, ISegment sourceSegment)
		{
			if (searchResults == null)
			{
				return;
			}

			bool penaltyOccurred = false;
			foreach (SearchResult sr in searchResults)
			{
				if (!sr.ScoringResult.IsExactMatch)
				{
					break;
				}
				if (sr.TranslationProposal != null)
				{
					// apply any quick placeables and calculate whitespace
					SegmentBuilderWithTagApplier sb = new SegmentBuilderWithTagApplier(document.NativeBilingualDocument.ItemFactory, document.QuickTags);
					// Passes the DocumentPlaceables penalty found in the search settings; the
					// builder reports through PenaltyApplied whether it used it.
					sb.ApplyTags(sr, sourceSegment, sourceSegment.ParentParagraphUnit.Source, searchSettings.FindPenalty(PenaltyType.DocumentPlaceables));
					
					if (sb.PenaltyApplied)
					{
						penaltyOccurred = true;
					}
				}
			}
			// re-sort here so that the penalty doesn't show in the main results list
			if (penaltyOccurred)
			{
				// Sorting is done only when a penalty was applied, so otherwise the results keep
				// their original order.
				searchResults.Sort(searchSettings.SortSpecification);
			}
		}
	}
}
