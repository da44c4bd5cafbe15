using System.Collections.Generic;

namespace Garletor.BestMatchService.Contracts.Translation.V2
{
	/// <summary>
	/// How fragments of a segment are looked up when no whole-segment match is found.
	/// </summary>
	public class TranslationSettingsTranslationSubsegmentSettingsContract
	{
		public int? MinBaselineMatchTokens { get; set; }
		public int? MinBaselineMatchSignificantTokens { get; set; }
		public int? MinFullMatchTokens { get; set; }
		public int? MinFullMatchSignificantTokens { get; set; }
		public IList<string> SubsegmentMatchTypes { get; set; }
	}
}
