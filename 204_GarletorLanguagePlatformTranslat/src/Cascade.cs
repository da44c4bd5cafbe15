/*
 * Searches and updates a list of cascade entries, each holding a provider language direction, as
 * one. Every search runs through Search. It walks the entries in order and passes over any whose
 * provider lacks the kind of search asked for. For each other entry it sets that entry's penalty
 * on the shared settings and calls a delegate with the positions still pending. Each non-null
 * result is merged into one SearchResultsMerged per position, tagged with the entry index, then
 * sorted, optionally trimmed to the best score and capped. Updates run through Update, which
 * writes to each writable entry. CascadeEntryIndexesUsed is cleared at the start of each search or
 * update, so it holds only the latest call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A chain of translation provider language directions searched and updated as one. The results of
	/// a search are merged, each keeping the index of the entry that gave it; an entry that cannot take
	/// part in a search, or whose provider throws, is passed over with a <see cref="CascadeMessage"/>.
	/// </summary>
	public class Cascade<T> where T : CascadeEntry
	{
		public Cascade(IEnumerable<T> cascadeEntries, bool stopSearchingWhenResultsFound, bool bestMatchesOnly,
			CultureInfo sourceLanguage, CultureInfo targetLanguage)
		{
			// The entries are copied into a new list, so later changes to the passed sequence do
			// not reach the cascade.
			CascadeEntries = new List<T>(cascadeEntries);
			StopSearchingWhenResultsFound = stopSearchingWhenResultsFound;
			BestMatchesOnly = bestMatchesOnly;
			SourceLanguage = sourceLanguage;
			TargetLanguage = targetLanguage;
			CascadeEntryIndexesUsed = new List<int>();
		}

		public List<T> CascadeEntries { get; }

		/// <summary>
		/// When set, an entry is not searched for a segment that an entry before it found results for.
		/// </summary>
		public bool StopSearchingWhenResultsFound { get; }

		/// <summary>
		/// When set, only the results with the best score are kept.
		/// </summary>
		public bool BestMatchesOnly { get; }

		public CultureInfo SourceLanguage { get; }

		public CultureInfo TargetLanguage { get; }

		/// <summary>
		/// The indexes of the entries the last search or update was made in.
		/// </summary>
		public List<int> CascadeEntryIndexesUsed { get; }

		public SearchResultsMerged SearchSegment(SearchSettings settings, Segment segment)
		{
			return SearchSegment(settings, segment, out _);
		}

		public SearchResultsMerged SearchSegment(SearchSettings settings, Segment segment, out IEnumerable<CascadeMessage> messages)
		{
			// With one position, the entry gets a one-element mask. [0] is the merged result, or
			// null when no entry gave results.
			return Search(settings, 1, null,
				(direction, pending) => direction.SearchSegmentsMasked(settings, new[] { segment }, pending), out messages)[0];
		}

		public SearchResultsMerged[] SearchSegments(SearchSettings settings, Segment[] segments)
		{
			return SearchSegmentsMasked(settings, segments, null);
		}

		public SearchResultsMerged[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
		{
			return Search(settings, segments.Length, mask,
				(direction, pending) => direction.SearchSegmentsMasked(settings, segments, pending), out _);
		}

		/// <summary>
		/// Null for empty text, which no provider is asked for.
		/// </summary>
		public SearchResultsMerged SearchText(SearchSettings settings, string segment)
		{
			return SearchText(settings, segment, out _);
		}

		public SearchResultsMerged SearchText(SearchSettings settings, string segment, out IEnumerable<CascadeMessage> messages)
		{
			// Messages is set before the empty check, so the early null return still hands back an
			// empty, non-null list.
			messages = new List<CascadeMessage>();
			if (string.IsNullOrEmpty(segment))
			{
				return null;
			}
			// The direction's SearchText takes no mask, but with one position the loop in Search
			// stops as soon as that position is no longer pending.
			return Search(settings, 1, null,
				(direction, pending) => new[] { direction.SearchText(settings, segment) }, out messages)[0];
		}

		public SearchResultsMerged SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
		{
			return SearchTranslationUnitsMasked(settings, new[] { translationUnit }, null)[0];
		}

		public SearchResultsMerged[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
		{
			return SearchTranslationUnitsMasked(settings, translationUnits, null);
		}

		public SearchResultsMerged[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
		{
			return SearchTranslationUnitsMasked(settings, translationUnits, mask, out _);
		}

		/// <summary>
		/// Searches the units whose mask entry is true (all when the mask is null); the others get null,
		/// as do those no entry found anything for.
		/// </summary>
		public SearchResultsMerged[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask,
			out IEnumerable<CascadeMessage> messages)
		{
			// The whole array and the pending mask go to each entry, and the entry applies the
			// mask.
			return Search(settings, translationUnits.Length, mask,
				(direction, pending) => direction.SearchTranslationUnitsMasked(settings, translationUnits, pending), out messages);
		}

		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
		{
			return Update(direction => direction.AddTranslationUnit(translationUnit, settings));
		}

		/// <summary>
		/// Adds the unit as <see cref="AddTranslationUnit(TranslationUnit, ImportSettings)"/> does; each entry passed
		/// over (read-only, or not taking updates) is told in a message.
		/// </summary>
		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings, out IEnumerable<CascadeMessage> messages)
		{
			// This list is handed to Update so that passed-over entries are recorded; the
			// overloads without messages pass null, and nothing is collected.
			var skipped = new List<CascadeMessage>();
			messages = skipped;
			return Update(direction => direction.AddTranslationUnit(translationUnit, settings), skipped);
		}

		public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
		{
			return Update(direction => direction.AddTranslationUnits(translationUnits, settings));
		}

		public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
		{
			return Update(direction => direction.AddTranslationUnitsMasked(translationUnits, settings, mask));
		}

		public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
		{
			return Update(direction => direction.AddOrUpdateTranslationUnits(translationUnits, previousTranslationHashes, settings));
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			return Update(direction => direction.AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, mask));
		}

		public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
		{
			return Update(direction => direction.UpdateTranslationUnit(translationUnit));
		}

		public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
		{
			return Update(direction => direction.UpdateTranslationUnits(translationUnits));
		}

		private SearchResultsMerged[] Search(SearchSettings settings, int count, bool[] mask,
			Func<ITranslationProviderLanguageDirection, bool[], SearchResults[]> search, out IEnumerable<CascadeMessage> messages)
		{
			// A null settings object throws before any state, including CascadeEntryIndexesUsed,
			// is touched.
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}

			var cascadeMessages = new List<CascadeMessage>();
			messages = cascadeMessages;
			CascadeEntryIndexesUsed.Clear();

			var merged = new SearchResultsMerged[count];
			// pending[i] means position i still wants results. Positions the mask leaves out are
			// never searched and stay null.
			bool[] pending = Enumerable.Range(0, count).Select(i => mask == null || mask[i]).ToArray();
			// Each entry's penalty is set on the caller's settings for its search; the caller's own
			// provider penalty is put back afterwards.
			Penalty callersPenalty = settings.FindPenalty(PenaltyType.ProviderPenalty);
			// The finally block puts back the caller's provider penalty even when an exception
			// escapes the loop.
			try
			{
				// The loop also ends once nothing is pending, for example when
				// StopSearchingWhenResultsFound is set and every position has found results.
				for (int index = 0; index < CascadeEntries.Count && pending.Contains(true); index++)
				{
					T entry = CascadeEntries[index];
					// An entry whose provider cannot do this kind of search gets a message and is
					// not added to CascadeEntryIndexesUsed.
					CascadeMessageCode? unsupported = GetUnsupportedCode(entry.TranslationProviderLanguageDirection.TranslationProvider, settings);
					if (unsupported.HasValue)
					{
						cascadeMessages.Add(new CascadeMessage(entry, unsupported.Value, null));
						continue;
					}

					// The last entry's penalty is removed first, so penalties do not pile up. Only
					// a positive penalty is added, so zero or less means none.
					settings.RemovePenalty(PenaltyType.ProviderPenalty);
					if (entry.Penalty > 0)
					{
						settings.AddPenalty(PenaltyType.ProviderPenalty, entry.Penalty);
					}

					SearchResults[] entryResults;
					try
					{
						// A clone is passed, so the provider cannot change the cascade's own
						// pending array.
						entryResults = search(entry.TranslationProviderLanguageDirection, (bool[])pending.Clone());
					}
					catch (Exception exception)
					{
						// A provider's exception becomes a message, and the search goes on with
						// the next entry, which is not counted as used.
						cascadeMessages.Add(new CascadeMessage(entry, CascadeMessageCode.TranslationProviderThrewException, exception));
						continue;
					}
					// An entry counts as used once its search returns, even when it returned null
					// or found nothing.
					CascadeEntryIndexesUsed.Add(index);

					// A non-null array is read at every position up to count, so it must have one
					// element per position.
					for (int i = 0; entryResults != null && i < count; i++)
					{
						// Results for positions no longer pending are ignored, so an entry that
						// ignores the mask cannot add to a position already settled.
						if (pending[i] && entryResults[i] != null)
						{
							Merge(ref merged[i], entryResults[i], index);
							// An empty result set is still merged, but only a non-empty one stops
							// later entries for this position.
							if (StopSearchingWhenResultsFound && entryResults[i].Count > 0)
							{
								pending[i] = false;
							}
						}
					}
				}
			}
			finally
			{
				// The caller's penalty is restored by its malus; if the caller had none, the
				// settings end with no provider penalty.
				settings.RemovePenalty(PenaltyType.ProviderPenalty);
				if (callersPenalty != null)
				{
					settings.AddPenalty(PenaltyType.ProviderPenalty, callersPenalty.Malus);
				}
			}

			foreach (SearchResultsMerged results in merged)
			{
				// Positions left null are passed over in Finish and stay null in the returned
				// array.
				Finish(results, settings);
			}
			return merged;
		}

		/// <summary>
		/// A concordance search checks general concordance support first and then the mode. For
		/// example, a TargetConcordanceSearch against a provider that supports concordance but not
		/// target concordance gives the target code. Any other search needs only translation
		/// support.
		/// </summary>
		private static CascadeMessageCode? GetUnsupportedCode(ITranslationProvider provider, SearchSettings settings)
		{
			if (settings.IsConcordanceSearch)
			{
				if (!provider.SupportsConcordanceSearch)
					return CascadeMessageCode.TranslationProviderDoesNotSupportConcordanceSearch;
				if (settings.Mode == SearchMode.ConcordanceSearch && !provider.SupportsSourceConcordanceSearch)
					return CascadeMessageCode.TranslationProviderDoesNotSupportSourceConcordanceSearch;
				if (settings.Mode == SearchMode.TargetConcordanceSearch && !provider.SupportsTargetConcordanceSearch)
					return CascadeMessageCode.TranslationProviderDoesNotSupportTargetConcordanceSearch;
				return null;
			}
			if (!provider.SupportsTranslation)
				return CascadeMessageCode.TranslationProviderDoesNotSupportTranslation;
			return null;
		}

		private static void Merge(ref SearchResultsMerged merged, SearchResults entryResults, int entryIndex)
		{
			foreach (SearchResult result in entryResults)
			{
				// The provider's own result objects are tagged with the entry index.
				result.CascadeEntryIndex = entryIndex;
			}
			if (merged == null)
			{
				// The merged set takes its source segment, hash and sort order from the first
				// entry that gave results for this position.
				merged = new SearchResultsMerged
				{
					SourceSegment = entryResults.SourceSegment,
					SourceHash = entryResults.SourceHash,
					SortOrder = entryResults.SortOrder
				};
			}
			merged.Merge(entryResults);
			// Each contributing entry gets a merged object that holds only its source segment,
			// keyed by its index.
			merged.DocumentDetails[entryIndex] = new SearchResultsMerged { SourceSegment = entryResults.SourceSegment };
		}

		private void Finish(SearchResultsMerged results, SearchSettings settings)
		{
			if (results == null)
			{
				return;
			}
			results.CheckForMultipleTranslations(settings);
			// The caller's sort specification wins; otherwise the default order for a concordance
			// or a translation search is used.
			results.Sort(settings.SortSpecification ?? new SortSpecification(settings.IsConcordanceSearch
				? SearchResults.DefaultSortOrderConcordance
				: SearchResults.DefaultSortOrder));
			if (BestMatchesOnly && results.Count > 0)
			{
				// Ties are all kept: scores 100, 100 and 95 keep the two 100s. A result without a
				// ScoringResult counts as 0.
				int bestScore = results.Results.Max(Score);
				results.Results.RemoveAll(result => Score(result) < bestScore);
			}
			// Capping comes after sorting and trimming, so the highest-sorted results are the ones
			// kept.
			results.Cap(settings.MaxResults);
		}

		private static int Score(SearchResult result)
		{
			return result.ScoringResult == null ? 0 : result.ScoringResult.Match;
		}

		/// <summary>
		/// Writes to every entry whose provider takes updates; returns what the first of them gave,
		/// null when none does. An entry passed over is told in <paramref name="skipped"/> when given.
		/// </summary>
		private TResult Update<TResult>(Func<ITranslationProviderLanguageDirection, TResult> update, List<CascadeMessage> skipped = null) where TResult : class
		{
			CascadeEntryIndexesUsed.Clear();
			TResult first = null;
			for (int index = 0; index < CascadeEntries.Count; index++)
			{
				ITranslationProviderLanguageDirection direction = CascadeEntries[index].TranslationProviderLanguageDirection;
				// An entry is passed over when its provider takes no updates or is read-only. Its
				// message code is read-only only when the provider does take updates.
				if (!direction.TranslationProvider.SupportsUpdate || direction.TranslationProvider.IsReadOnly)
				{
					skipped?.Add(new CascadeMessage(CascadeEntries[index], direction.TranslationProvider.SupportsUpdate
						? CascadeMessageCode.TranslationProviderIsReadOnly
						: CascadeMessageCode.TranslationProviderDoesNotSupportUpdate, null));
					continue;
				}
				// Exceptions from update are not caught here, so one stops the remaining entries.
				TResult result = update(direction);
				CascadeEntryIndexesUsed.Add(index);
				// The first non-null result is kept, so when the first writable entry returns
				// null, a later entry's result is returned.
				if (first == null)
				{
					first = result;
				}
			}
			return first;
		}
	}
}
