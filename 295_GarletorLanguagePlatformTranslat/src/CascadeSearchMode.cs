namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How a cascade of providers searches: all of them, keeping the best results, or down the
	/// list until one finds something.
	/// </summary>
	public enum CascadeSearchMode
	{
		BestWins,
		FirstWins
	}
}
