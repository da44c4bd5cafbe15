/*
 * Turns every search in one language direction into calls of two abstract translation hooks that a
 * subclass supplies. A single segment goes straight to SearchSingleSegmentInternal. Arrays go
 * through SearchSegmentsMasked, which gathers the selected segments, translates them in one batch
 * with SearchMultipleSegmentsInternal and puts each result back at its segment's position. Text
 * and translation-unit searches first build or pick a source segment and then take one of these
 * two paths. CreateSearchResultFromTranslation helps subclasses wrap an engine's output, and every
 * add or update method throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A machine translation provider in one language direction: every search (of segments, text or the
	/// source of translation units) becomes a translation of source segments, one result each. It takes no
	/// updates.
	/// </summary>
	public abstract class AbstractMachineTranslationProviderLanguageDirection : ITranslationProviderLanguageDirection
	{
		/// <summary>
		/// Both arguments are required; a null one throws ArgumentNullException here, at
		/// construction.
		/// </summary>
		protected AbstractMachineTranslationProviderLanguageDirection(AbstractMachineTranslationProvider translationProvider, LanguagePair languageDirection)
		{
			TranslationProvider = translationProvider ?? throw new ArgumentNullException(nameof(translationProvider));
			LanguageDirection = languageDirection ?? throw new ArgumentNullException(nameof(languageDirection));
		}

		public LanguagePair LanguageDirection { get; }

		public ITranslationProvider TranslationProvider { get; }

		public CultureCode SourceLanguage => LanguageDirection.SourceCulture;

		public CultureCode TargetLanguage => LanguageDirection.TargetCulture;

		public bool CanReverseLanguageDirection => false;

		/// <summary>Translates one segment; null when there is no translation.</summary>
		protected abstract SearchResults SearchSingleSegmentInternal(SearchSettings settings, Segment segment);

		/// <summary>Translates the segments, one result for each in the same order.</summary>
		protected abstract IList<SearchResults> SearchMultipleSegmentsInternal(SearchSettings settings, IList<Segment> segments);

		/// <summary>The engine's translation of <paramref name="source"/> as a search result of machine translation origin.</summary>
		protected SearchResults CreateSearchResultFromTranslation(Segment source, Segment translation)
		{
			// The unit is marked as machine translation origin, and its proposal is a second
			// TranslationUnit built from it. The result gets an empty ScoringResult, so it carries
			// no match score.
			TranslationUnit unit = new TranslationUnit(source, translation) { Origin = TranslationUnitOrigin.MachineTranslation };
			SearchResults results = new SearchResults { SourceSegment = source.Duplicate() };
			results.Add(new SearchResult(unit) { TranslationProposal = new TranslationUnit(unit), ScoringResult = new ScoringResult() });
			return results;
		}

		public SearchResults SearchSegment(SearchSettings settings, Segment segment)
		{
			return SearchSingleSegmentInternal(settings, segment);
		}

		public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
		{
			return SearchSegmentsMasked(settings, segments, null);
		}

		public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
		{
			if (segments == null)
				throw new ArgumentNullException(nameof(segments));
			// A mask shorter or longer than the segments array is refused before any translation
			// is asked for.
			if (mask != null && mask.Length != segments.Length)
				throw new ArgumentException("The mask must have one entry for each segment.", nameof(mask));

			// The array always has one slot per segment; positions the mask leaves out, or the
			// engine gives nothing for, stay null.
			SearchResults[] results = new SearchResults[segments.Length];
			// These are the indexes of the segments to translate. For example, mask {true, false,
			// true} gives [0, 2], and a null mask gives every index.
			List<int> positions = Enumerable.Range(0, segments.Length).Where(i => mask == null || mask[i]).ToList();
			// When the mask selects nothing, the all-null array is returned without calling the
			// engine.
			if (positions.Count == 0)
				return results;
			IList<SearchResults> translated = SearchMultipleSegmentsInternal(settings, positions.Select(i => segments[i]).ToList());
			// translated[i] belongs to positions[i]. With positions [0, 2] and results [r0, r1],
			// r0 goes to slot 0 and r1 to slot 2, while slot 1 stays null. Both counts bound the
			// loop, so a shorter answer leaves the last slots null and extra results are dropped.
			for (int i = 0; i < positions.Count && i < translated.Count; i++)
				results[positions[i]] = translated[i];
			return results;
		}

		public SearchResults SearchText(SearchSettings settings, string segment)
		{
			// Plain text is wrapped as a source-language Segment, so it takes the same
			// single-segment path.
			Segment source = new Segment(SourceLanguage);
			source.Add(segment);
			return SearchSegment(settings, source);
		}

		public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
		{
			// Only the unit's source segment is translated; its target plays no part.
			return SearchSegment(settings, translationUnit.SourceSegment);
		}

		public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
		{
			return SearchTranslationUnitsMasked(settings, translationUnits, null);
		}

		public virtual SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
		{
			// Each unit is reduced to its source segment, and the mask keeps the same meaning by
			// position.
			return SearchSegmentsMasked(settings, translationUnits.Select(u => u.SourceSegment).ToArray(), mask);
		}

		/// <summary>
		/// The add and update methods all throw NotSupportedException whatever their arguments.
		/// </summary>
		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
		{
			throw new NotSupportedException("A machine translation provider takes no translation units.");
		}

		public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
		{
			throw new NotSupportedException("A machine translation provider takes no translation units.");
		}

		public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
		{
			throw new NotSupportedException("A machine translation provider takes no translation units.");
		}

		public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
		{
			throw new NotSupportedException("A machine translation provider takes no translation units.");
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			throw new NotSupportedException("A machine translation provider takes no translation units.");
		}

		public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
		{
			throw new NotSupportedException("A machine translation provider takes no translation units.");
		}

		public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
		{
			throw new NotSupportedException("A machine translation provider takes no translation units.");
		}
	}
}
