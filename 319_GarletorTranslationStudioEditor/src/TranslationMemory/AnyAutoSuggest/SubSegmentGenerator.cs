/*
 * Turns a typed prefix and a set of candidate translations into distinct suggestion phrases. Each
 * enabled translation is chunked, and every word-start occurrence of the prefix in a chunk yields
 * one or more phrases from that point. Phrases below the minimum token count are dropped. When two
 * translations give the same phrase, the one with the higher-priority match type is kept.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest
{
	public class SubSegmentGenerator
	{
    private readonly IIntellisensePreferenceGeneral _generalPreference;

    public SubSegmentGenerator(IAnyAutoSuggestPreferences preferences, IIntellisensePreferenceGeneral generalPreference)
		{
			Preferences = preferences;
      _generalPreference = generalPreference;
		}

    public IAnyAutoSuggestPreferences Preferences { get; private set; }

		public List<SubSegment> GetSubSegments(string prefix, IEnumerable<TranslationResult> translationResults)
		{
			var allSubSegments = new Dictionary<string, SubSegment>();

			foreach (var translationResult in translationResults)
			{
				if (!IsEnabled(translationResult))
				{
					continue;
				}

				var chunks = translationResult.GetChunks(Preferences.ChunkInfoTag);
				foreach (var chunk in chunks)
				{
					var i = 0;
					// Only occurrences at the start of a chunk or after a non-letter, non-digit
					// character count, so "he" matches in "the he" only at 4. Advancing i by one
					// after each match lets overlapping occurrences be found too.
					while (i < chunk.Length && (i = chunk.IndexOf(prefix, i, GetStringComparison())) != -1)
					{
						if (i == 0 || !char.IsLetterOrDigit(chunk[i - 1]))
						{
							var subSegments = GetSubSegmentSuggestions(chunk.Substring(i));
							foreach (var subSegment in subSegments)
							{
								AddSubSegment(allSubSegments, translationResult, subSegment);
							}
						}
						++i;
					}
				}
			}

			// The dictionary uses default string keys, so phrases that differ only in case are
			// kept as separate suggestions even when matching ignores case.
			return new List<SubSegment>(allSubSegments.Values);
		}

    private StringComparison GetStringComparison()
    {
      return _generalPreference.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
    }

    private bool IsEnabled(TranslationResult result)
    {
      if (result.MatchType == TranslationResultType.ExactTranslationMemoryMatch && !Preferences.EnableExactTranslationMemoryMatch)
      {
        return false;
      }

      if (result.MatchType == TranslationResultType.FuzzyTranslationMemoryMatch && !Preferences.EnableFuzzyTranslationMemoryMatch)
      {
        return false;
      }

      if (result.MatchType == TranslationResultType.MachineTranslation && !Preferences.EnableMachineTranslation)
      {
        return false;
      }

      if (result.MatchType == TranslationResultType.ConcordanceResult && !Preferences.EnableConcordanceMatch)
      {
        return false;
      }

      return true;
    }

		private void AddSubSegment(Dictionary<string, SubSegment> allSubSegments, TranslationResult translationResult, string subSegment)
		{
			var s = new SubSegment { Text = subSegment, Translation = translationResult };
			if (s.TokenCount < Preferences.MinTokenCount)
			{
				return;
			}

			SubSegment existingSubSegment;
			if (allSubSegments.TryGetValue(subSegment, out existingSubSegment))
			{
				// if the 1 translation has higher priority than the 2nd translation add the 1st translation to the collection
				if (TakesPriorityOver(translationResult, existingSubSegment.Translation))
				{
					allSubSegments.Remove(subSegment);
					allSubSegments.Add(subSegment, s);
				}
			}
			else
			{
				allSubSegments.Add(subSegment, s);
			}
		}

		/// <summary>
		/// The lower enum value of MatchType wins; equal types keep the phrase already stored.
		/// </summary>
		private bool TakesPriorityOver(TranslationResult r1, TranslationResult r2)
		{
		  return r1.MatchType < r2.MatchType;
		}

		/// <summary>
		/// wordCount counts characters of the current run, and a phrase ending at a space is added
		/// only when that run is longer than 3. A comma, period or exclamation mark stops the scan.
		/// For "the quick fox.", "the quick" is added at the space after "quick". The scan stops at
		/// the period after "fox", and the final add gives ["the quick", "the quick fox"].
		/// </summary>
		private List<string> GetSubSegmentSuggestions(string subsegment)
		{
			var index = 0;
			var ret = new List<string>();
			var wordCount = 0;
			while (index < subsegment.Length)
			{
				if (subsegment[index] == ',' || subsegment[index] == '.' || subsegment[index] == '!' ||
						Char.IsWhiteSpace(subsegment, index))
				{
					if (wordCount > 3)
					{
						ret.Add(subsegment.Substring(0, index));
					}

					if (subsegment[index] == ',' || subsegment[index] == '.' || subsegment[index] == '!')
					{
						break;
					}

					wordCount = 0;
					do
					{
						++index;
						if (index >= subsegment.Length)
						{
							break;
						}
					} while (Char.IsWhiteSpace(subsegment, index));
					}
				else
				{
					++wordCount;
					++index;
				}
			}

			// The text up to where scanning stopped is always added, even when it repeats the last
			// phrase added inside the loop.
			ret.Add(subsegment.Substring(0, index));
			return ret;
		}
	}
}
