/*
 * Describes a translation source for one LanguagePair. It offers read-only capability flags, a
 * status with a RefreshStatusInfo call that takes and returns nothing, and search and import calls
 * that take no container or memory id, so each provider stands for a source that is already
 * chosen.
 */
using System;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A source of translations in one language direction: a translation memory, or a cascade of
	/// providers.
	/// </summary>
	public interface ITranslationProvider
	{
		string Name { get; }

		LanguagePair LanguageDirection { get; }

		ProviderStatusInfo StatusInfo { get; }

		/// <summary>
		/// RefreshStatusInfo returns nothing, so whatever it finds can reach a caller only through
		/// members such as StatusInfo.
		/// </summary>
		void RefreshStatusInfo();

		/// <summary>
		/// The Supports flags and IsReadOnly are getters only, so a caller can read them but cannot
		/// switch a capability on through this interface.
		/// </summary>
		bool SupportsTaggedInput { get; }
		bool SupportsScoring { get; }
		bool SupportsSearchForTranslationUnits { get; }
		bool SupportsMultipleResults { get; }
		bool SupportsFilters { get; }
		bool SupportsPenalties { get; }
		bool SupportsStructureContext { get; }
		bool SupportsDocumentSearches { get; }
		bool SupportsUpdate { get; }
		bool SupportsPlaceables { get; }
		bool SupportsTranslation { get; }
		bool SupportsFuzzySearch { get; }
		bool SupportsConcordanceSearch { get; }
		bool SupportsSourceConcordanceSearch { get; }
		bool SupportsTargetConcordanceSearch { get; }
		bool SupportsWordCounts { get; }
		bool CanReverseLanguageDirection { get; }
		bool IsReadOnly { get; }

		TranslationMethod TranslationMethod { get; }

		/// <summary>
		/// Compared with ITranslationMemoryService, the search calls add the unmasked
		/// SearchSegments and SearchTranslationUnits, while the update calls lack a Masked batch
		/// form.
		/// </summary>
		SearchResults SearchSegment(SearchSettings settings, Segment segment);
		SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments);
		SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask);
		SearchResults SearchText(SearchSettings settings, string segment);
		SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit tu);
		SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] tus);
		SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] tus, bool[] mask);

		ImportResult AddTranslationUnit(TranslationUnit tu, ImportSettings settings);
		ImportResult[] AddTranslationUnits(TranslationUnit[] tus, ImportSettings settings);
		ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings);
		ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] tus, ImportSettings settings, bool[] mask);
		ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask);
		ImportResult UpdateTranslationUnit(TranslationUnit tu);
		ImportResult[] UpdateTranslationUnits(TranslationUnit[] tus);
	}
}
