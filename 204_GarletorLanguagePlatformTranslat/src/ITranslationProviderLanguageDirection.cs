using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation provider in one language direction: it is searched for translations and, where it
	/// supports updates, takes new translation units.
	/// </summary>
	public interface ITranslationProviderLanguageDirection
	{
		ITranslationProvider TranslationProvider { get; }

		CultureCode SourceLanguage { get; }

		CultureCode TargetLanguage { get; }

		bool CanReverseLanguageDirection { get; }

		SearchResults SearchSegment(SearchSettings settings, Segment segment);

		SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments);

		/// <summary>Searches the segments whose <paramref name="mask"/> entry is true (all when the mask is null); the others get null.</summary>
		SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask);

		SearchResults SearchText(SearchSettings settings, string segment);

		SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit);

		SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits);

		SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask);

		ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings);

		ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings);

		ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings);

		ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask);

		ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask);

		ImportResult UpdateTranslationUnit(TranslationUnit translationUnit);

		ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits);
	}
}
