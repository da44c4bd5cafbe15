/*
 * Adds subsegment search to the bidirectional file-based language direction by forwarding each
 * masked search to the current language direction that the base class resolves for the input. When
 * that direction does not implement the subsegment interface, placeholder results built from the
 * input are returned instead of running a search. The factory override supplies
 * SubsegmentLanguageDirection wrappers in place of the base type.
 */
using System.Collections.Generic;
using System.Globalization;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	internal class BidiSubsegmentLanguageDirection
		: BidiFilebasedTranslationMemoryLanguageDirection, ISubsegmentTranslationMemoryLanguageDirection
	{
		public BidiSubsegmentLanguageDirection(AnyFileBasedTMProvider tm,
											   CultureInfo sourceLanguage,
											   CultureInfo targetLanguage)
			: base(tm, sourceLanguage, targetLanguage)
		{
		}

		public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(SearchSettings settings,
			                                                            SubsegmentSearchSettings subsegmentSettings,
			                                                            SubsegmentSearchCondition condition,
			                                                            Segment[] segments,
			                                                            bool[] mask)
		{
			// Only the first segment picks the direction for the whole batch, so segments must
			// hold at least one element; an empty array throws here before any search.
			ISubsegmentTranslationMemoryLanguageDirection languageDirection = GetLanguageDirection(segments[0]);

			if (languageDirection != null)
			{
				return languageDirection.SearchSegmentsMasked(settings, subsegmentSettings, condition, segments, mask);
			}

			// Reached when no direction was resolved or it lacks subsegment support; the settings,
			// condition and mask are not used on this path.
			return Utils.CreateFakeSegmentSearchResult(segments);
		}

		public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(SearchSettings settings,
			                                                                    SubsegmentSearchSettings subsegmentSettings,
			                                                                    SubsegmentSearchCondition condition,
			                                                                    TranslationUnit[] translationUnits,
			                                                                    bool[] mask)
		{
			ISubsegmentTranslationMemoryLanguageDirection languageDirection = GetLanguageDirection(translationUnits);

			if (languageDirection != null)
			{
				return languageDirection.SearchTranslationUnitsMasked(settings, subsegmentSettings, condition, translationUnits, mask);
			}

			// Same fallback as the segment search, but the placeholder results are built from the
			// translation units with a different helper.
			return Utils.CreateFakeSearchResults(translationUnits);
		}

		/// <summary>
		/// Gets the current subsegment language direction for these TUs, or null.
		/// </summary>
		/// <param name="translationUnits">The TUs.</param>
		/// <returns>Either the language direction or null.</returns>
		private ISubsegmentTranslationMemoryLanguageDirection GetLanguageDirection(TranslationUnit[] translationUnits)
		{
			// The as cast turns a resolved direction without subsegment search into null, which
			// both search methods treat as the signal to return placeholder results.
			return GetCurrentLanguageDirection(translationUnits, false) as ISubsegmentTranslationMemoryLanguageDirection;
		}

		/// <summary>
		/// Gets the current subsegment language direction for this segment, or null.
		/// </summary>
		/// <param name="segment">The segment.</param>
		/// <returns>Either the current language direction or null.</returns>
		private ISubsegmentTranslationMemoryLanguageDirection GetLanguageDirection(Segment segment)
		{
			return GetCurrentLanguageDirection(segment) as ISubsegmentTranslationMemoryLanguageDirection;
		}

		public List<SubsegmentMatchType> SupportedSubsegmentMatchTypes()
		{
			// A new empty list is returned on each call, so no subsegment match type is advertised
			// here and callers may change the list freely.
			return new List<SubsegmentMatchType>();
		}

		protected override AnyTMLanguageDirection CreateLanguageDirection(AnyFileBasedTMProvider provider,
			ITranslationMemoryLanguageDirection inner, LanguagePair languagePair)
		{
			// Each wrapped inner direction for a language pair becomes a
			// SubsegmentLanguageDirection bound to the same provider.
			return new SubsegmentLanguageDirection(provider, inner, languagePair);
		}
	}
}
