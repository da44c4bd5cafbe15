/*
 * Pulls fuzzy-match-repair metadata from a search result and wraps it as word counts. It returns
 * null when the result, its metadata or that entry is missing.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Translation.Api;
using Garletor.ProjectApi.Translation.FuzzyMatchRepair;

namespace Garletor.ProjectApi.Translation
{
	public class MatchRepairUtil
	{
		public static MatchRepairWordCounts GetMatchRepairWordCounts(SearchResult bestResult)
		{
			if (bestResult == null || bestResult.MetaData == null || !bestResult.MetaData.ContainsKey(TranslationConstants.FuzzyMatchRepair))
			{
				return null;
			}

			// A present key whose value is null or of another type also yields null instead of
			// throwing.
			if (!(bestResult.MetaData[TranslationConstants.FuzzyMatchRepair] is SearchResultMatchRepairMetaData searchResultMatchRepairMetaData))
			{
				return null;
			}

			return new MatchRepairWordCounts(searchResultMatchRepairMetaData);
		}
	}
}
