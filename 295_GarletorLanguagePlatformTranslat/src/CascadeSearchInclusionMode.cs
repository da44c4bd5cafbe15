using System;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Which searches a cascade entry takes part in.
	/// </summary>
	[Flags]
	public enum CascadeSearchInclusionMode
	{
		None = 0,
		IncludeInNormalSearches = 1,
		IncludeInConcordanceSearches = 2,
		IncludeInAllSearches = IncludeInNormalSearches | IncludeInConcordanceSearches
	}
}
