/*
 * Serves an editor translation from prefetched results before falling back to a live search. The
 * source segment's cache key selects an entry. The entry is used only if its stored source text
 * equals the current segment text. A stale entry is removed, and the inherited search runs
 * instead.
 */
using System.Diagnostics;
using System.Threading;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Terminology;
using Garletor.TranslationStudio.Common.Telemetry;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.Translation
{
	internal class TranslatorWithCache : Translator
	{
		/// <summary>
		/// Entries are read with Get and dropped with Remove, keyed by the source segment's cache
		/// key.
		/// </summary>
		private readonly ITranslationResultsCache _cache;

		public TranslatorWithCache(IEditorTranslationResults editorTranslationResults, 
			ITranslationResultsCache cache,
			ITranslationProviderSearchTelemetryService translationProviderSearchTelemetryService,
			ITelemetryService telemetryService,
			ILoggerFactory loggerFactory, 
			IStudioWindow studioWindow)
			: base(editorTranslationResults, translationProviderSearchTelemetryService, telemetryService, loggerFactory, studioWindow)
		{
			_cache = cache;
		}

		/// <summary>
		/// The cast throws InvalidCastException if the editor results do not implement
		/// ITranslationResults.
		/// </summary>
		private ITranslationResults TranslationResults
		{
			get { return (ITranslationResults)EditorTranslationResults; }
		}

		public override void EditorTranslate(CancellationToken cancellationToken = new CancellationToken())
		{
			// It returns before touching Status, so a cancelled request leaves the results
			// unchanged.
			if (cancellationToken.IsCancellationRequested || EditorTranslationResults.TranslationCancelled)
			{
				return;
			}

			EditorTranslationResults.Status = TranslationResultsStatus.Translating;

			var cacheKey = TranslationResults.TranslationRequest.DocumentSegments.Source.GenerateCacheKey();

			var cachedResults = _cache.Get(cacheKey);

			if (cachedResults != null)
			{
				// A key hit alone is not trusted. The full source text must also match.
				if (IsCachedResultValid(cachedResults))
				{
					// Use cached results
					var timer = new Stopwatch();
					try
					{
						Log.LogDebug($"Translate: Use cached results [{SegmentLogKey}]");

						timer.Start();
						// Copying comes before ApplyMatchRepairs and SendTelemetryData, so those
						// inherited steps see the cached lookups and term hits.
						UpdateWithCachedResults(cachedResults);
						UpdateWithCachedTermBaseResults(cachedResults);
						ApplyMatchRepairs();
						SendTelemetryData();

						// Succeeded is set only if every step above completes. If one throws, this
						// line is skipped, but the finally block still logs the elapsed time.
						EditorTranslationResults.Status = TranslationResultsStatus.Succeeded;
					}
					finally
					{
						timer.Stop();
						Log.LogDebug($"Translate: cached results transferred ({timer.Elapsed.TotalSeconds} secs) [{SegmentLogKey}]");
						// Reset zeroes the stopwatch, so the next log reports only the
						// post-processing time.
						timer.Reset();
					}
					
					try
					{
						Log.LogDebug($"Translate: Start post-processing events [{SegmentLogKey}]");

						timer.Start();
						OnTranslationFinished(EditorTranslationResults);
					}
					finally
					{
						timer.Stop();
						Log.LogDebug($"Translate: End Post-processing events. ({timer.Elapsed.TotalSeconds} secs) [{SegmentLogKey}]");
					}
					// Returning here keeps the live search from running after a usable cache hit.
					return;
				}
				else
				{
					// Remove invalid cached results
					_cache.Remove(cacheKey);
				}
			}

			// Perform normal search
			Log.LogDebug($"Translate: No cache results. Perform normal search [{SegmentLogKey}]");
			// The caller's token is forwarded to the base search.
			base.EditorTranslate(cancellationToken);
		}

		/// <summary>
		/// Updates the editor with the cached termbase results.
		/// </summary>
		/// <param name="results">The cached search results.</param>
		private void UpdateWithCachedTermBaseResults(IPrefetchResultsUnit results)
		{
			// Hits are assigned first and then read back, so the termbase provider gets the cached
			// set.
			TranslationResults.TermRecognitionHits = results.TermRecognitionHits;
			var termProvider = TranslationResults.TranslationRequest.TermbaseProvider as IEditorTermbaseProvider;
			// Only an IEditorTermbaseProvider has its text marks cleared and is told recognition
			// finished. Other providers just see the hits on the results.
			if (termProvider != null)
			{
				((ITermbaseProvider)termProvider).ClearTextMarks();
				termProvider.TermsRecognitionComplete(TranslationResults.TermRecognitionHits);
			}
		}

		/// <summary>
		/// Updates the editor with the cached MT search results
		/// </summary>
		/// <param name="results">The cached search results.</param>
		private void UpdateWithCachedResults(IPrefetchResultsUnit results)
		{
			// Clear followed by AddRange replaces the messages in the existing list rather than
			// assigning a new one.
			TranslationResults.CascadeMessages.Clear();
			TranslationResults.CascadeMessages.AddRange(results.CascadeMessages);
			TranslationResults.LookupResults = results.LookupResults;

			// Metadata is merged key by key. With existing {a, b} and cached {b, c}, a stays,
			// while b and c take the cached values.
			foreach (var item in results.MetaData.Keys)
			{
				TranslationResults.MetaData[item] = results.MetaData[item];
			}
		}

		/// <summary>
		/// Compares the current segment with the cached segment. If the two segments are equal, use {IPrefetchResultsUnit}
		/// Otherwise, ignore the cached results and perform a live search.
		/// </summary>
		private bool IsCachedResultValid(IPrefetchResultsUnit results)
		{
			var cachedSource = results.SourceSegmentValue;
			var currentSource = TranslationResults.TranslationRequest.DocumentSegments.Source.ToString();
			// This static string.Equals compares ordinally and is case-sensitive. Two nulls count
			// as equal.
			return string.Equals(cachedSource, currentSource);
		}
	}
}
