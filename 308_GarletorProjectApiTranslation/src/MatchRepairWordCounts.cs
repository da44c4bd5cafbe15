using System.Linq;
using Garletor.ProjectApi.Translation.FuzzyMatchRepair;

namespace Garletor.ProjectApi.Translation
{
	/// <summary>
	/// The word counts of a repaired fuzzy match.
	/// </summary>
	public class MatchRepairWordCounts
	{
		public MatchRepairWordCounts(SearchResultMatchRepairMetaData metaData)
		{
			// The words of the new source that the applied repairs brought into the match; a
			// repair that only removes text brings none.
			RepairedWordCount = metaData.RepairResults == null
				? 0
				: metaData.RepairResults.Where(repair => repair.NewSourceTokens != null)
					.Sum(repair => repair.NewSourceTokens.Count(token => token.IsWord));
		}

		public int RepairedWordCount { get; }
	}
}
