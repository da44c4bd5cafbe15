/*
 * Decides whether fragment matches meet the user's minimum length and significance settings, and
 * totals the source words that qualifying matches cover. Word-based checks use counts carried by
 * the result set. Character-based checks recount the matched tokens, and apply to cultures that
 * don't split words with blanks but still tokenize to words. SubsegmentRecallWords walks every
 * fragment result and skips matches failing the thresholds. It adds each word token once to a
 * full-recall total for TDB matches or once to a partial-recall total for other match types,
 * deduplicated by token index.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.Core.LanguageProcessing;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.Translation
{
	public static class SubsegmentMatchUtil
	{
		/// <summary>
		/// True only when both hold: the culture doesn't use blanks as word separators, and
		/// advanced tokenization still yields word tokens.
		/// </summary>
		public static bool UseCharacterCounts(CultureInfo cultureInfo)
		{
			return !((CultureCode)cultureInfo).UseBlankAsWordSeparator() && AdvancedTokenization.TokenizesToWords((CultureCode)cultureInfo);
		}

		public static bool MatchesUserPreferenceConditions(Segment sourceSegment,
			SubsegmentSearchResults results, 
			SubsegmentSearchResult result, 
			TranslationMemorySettings tmSettings)
		{
			// only count chars for those languages that do not use spaces to divide words, e.g. Japanese, Chinese, Korean etc
			if (UseCharacterCounts(sourceSegment.Culture))
			{
				return MatchesUserPreferenceConditionsInChars(sourceSegment, result, tmSettings);
			}

			// Lifted comparisons against a nullable setting with no value are false, so such a
			// match is rejected.
			if (result.MatchType == SubsegmentMatchType.TDB)
			{
				return results.SourceFeatureCount >= tmSettings.TDBMinimumMatchLengthWords &&
					   results.SignificantFeatureCount >= tmSettings.TDBMinimumSignificantWordsInMatch;
			}

			return results.SourceFeatureCount >= tmSettings.DTAMinimumMatchLengthWords &&
				   results.SignificantFeatureCount >= tmSettings.DTAMinimumSignificantWordsInMatch;
		}

		private static bool MatchesUserPreferenceConditionsInChars(Segment sourceSegment,
			SubsegmentSearchResult subsegmentSearchResult,
			TranslationMemorySettings tmSettings)
		{
			// The word-named settings are reused as character minimums here, so a minimum of 4
			// means at least 4 characters; .Value requires each setting to have a value.
			if (subsegmentSearchResult.MatchType == SubsegmentMatchType.TDB)
			{
				return MatchesUserPreferenceConditionsInChars(sourceSegment, subsegmentSearchResult,
					tmSettings.TDBMinimumMatchLengthWords.Value,
					tmSettings.TDBMinimumSignificantWordsInMatch.Value);
			}

			return MatchesUserPreferenceConditionsInChars(sourceSegment, subsegmentSearchResult,
					tmSettings.DTAMinimumMatchLengthWords.Value,
					tmSettings.DTAMinimumSignificantWordsInMatch.Value);
		}

		private static bool MatchesUserPreferenceConditionsInChars(Segment sourceSegment,
			SubsegmentSearchResult result,
			int minFeatureCharacters,
			int minSignificantCharacters)
		{
			var features = new List<Token>();
			var significantFeatures = new List<Token>();

			// Rejects the match when tokens are absent or its span runs past the end: index 5 with
			// count 3 on 7 tokens gives 8 > 7.
			if (sourceSegment.Tokens == null || result.QueryTokenIndex + result.QueryTokenCount > sourceSegment.Tokens.Count)
			{
				return false;
			}

			// Gathers the matched span's tokens, keeping the recall-significant ones in a second
			// list so both totals come from the same span.
			for (var i = 0; i < result.QueryTokenCount; ++i)
			{
				var t = sourceSegment.Tokens[i + result.QueryTokenIndex];
				features.Add(t);
				if (t.IsSignificantForRecall())
				{
					significantFeatures.Add(t);
				}
			}

			var sourceFeatureCount = new WordCounts(features);
			var significantFeatureCount = new WordCounts(significantFeatures);

			return sourceFeatureCount.Characters >= minFeatureCharacters &&
				   significantFeatureCount.Characters >= minSignificantCharacters;
		}
	}

	/// <summary>
	/// Totals are words, or characters where UseCharacterCounts holds for the source culture, and
	/// are set only during construction.
	/// </summary>
	public class SubsegmentRecallWords
	{
		public int FragmentMatchFullRecallWords { get; private set; }
		public int FragmentMatchPartialRecallWords { get; private set; }

		public SubsegmentRecallWords(SegmentAndSubsegmentSearchResultsMerged mergedResults, 
			TranslationMemorySettings translationMemorySettings)
        {
            // A null input or null collection list returns here, leaving both totals at zero.
            FragmentMatchFullRecallWords = 0;
            FragmentMatchPartialRecallWords = 0;

            if (mergedResults == null || mergedResults.SubsegmentSearchResultsCollectionList == null)
            {
                return;
            }

			var fullRecallIndexes = new List<int>();
            var partialRecallIndexes = new List<int>();

			// get the union recall count across resources - implicitly, but accurately, this also counts
			// words only ever *partially* matched by fragments, i.e. 'below thresholds' in at least 
			// most matching resources

            foreach (var setOfResultsForSourceSegment in mergedResults.SubsegmentSearchResultsCollectionList)
            {
				SetWordCounts(setOfResultsForSourceSegment, translationMemorySettings, fullRecallIndexes, partialRecallIndexes);
            }
		}

		/// <summary>
		/// Fresh index lists here mean deduplication covers only this collection; results must be
		/// non-null because SetWordCounts reads it directly.
		/// </summary>
		public SubsegmentRecallWords(SubsegmentSearchResultsCollection results, 
			TranslationMemorySettings translationMemorySettings)
		{
			var fullRecallIndexes = new List<int>();
			var partialRecallIndexes = new List<int>();

			SetWordCounts(results, translationMemorySettings, fullRecallIndexes, partialRecallIndexes);
		}

		/// <summary>
		/// Counts the total words with fragment matches with the given results
		/// </summary>
		private void SetWordCounts(SubsegmentSearchResultsCollection setOfResults, 
			TranslationMemorySettings translationMemorySettings, 
			List<int> fullRecallIndexes, 
			List<int> partialRecallIndexes)
		{
			if (setOfResults.ResultsPerFragment == null)
			{
				return;
			}

			// Decided once per collection from its source segment's culture.
			var useCharCounts = SubsegmentMatchUtil.UseCharacterCounts(setOfResults.SourceSegment.Culture);

			foreach (var oneFragmentsResults in setOfResults.ResultsPerFragment)
			{
				foreach (var oneMatch in oneFragmentsResults)
				{
					// Matches below the user thresholds, or whose span doesn't fit the token list,
					// add nothing.
					if (!SubsegmentMatchUtil.MatchesUserPreferenceConditions(setOfResults.SourceSegment, 
							oneFragmentsResults, oneMatch, translationMemorySettings) ||
					    setOfResults.SourceSegment.Tokens == null || 
					    oneMatch.QueryTokenIndex + oneMatch.QueryTokenCount > setOfResults.SourceSegment.Tokens.Count)
					{
						continue;
					}

					for (short i = oneMatch.QueryTokenIndex; i < oneMatch.QueryTokenCount + oneMatch.QueryTokenIndex; ++i)
					{
						var token = setOfResults.SourceSegment.Tokens[i];
						// Tokens whose IsWord is false, such as punctuation, add to neither total.
						if (!token.IsWord)
						{
							continue;
						}

						// Each word adds 1, or its own character count in character mode, so a
						// three-character token adds 3.
						var itemCount = 1;
						if (useCharCounts)
						{
							itemCount = new WordCounts(new[] { token }).Characters;
						}

						// Full and partial use separate lists. If a TDB match covers tokens 2–3
						// and another type covers 3–4, full gets 2 items and partial gets 2 more.
						if (oneMatch.MatchType == SubsegmentMatchType.TDB && !fullRecallIndexes.Contains(i))
						{
							fullRecallIndexes.Add(i);
							FragmentMatchFullRecallWords += itemCount;
						}
						else if (oneMatch.MatchType != SubsegmentMatchType.TDB && !partialRecallIndexes.Contains(i))
						{
							partialRecallIndexes.Add(i);
							FragmentMatchPartialRecallWords += itemCount;
						}
					}
				}
			}
		}
	}
}
