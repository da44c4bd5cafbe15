namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Which subsegment matches a search looks for: only fragments whose case and formatting already
	/// match the baseline copy of the translation.
	/// </summary>
	public enum SubsegmentMatchType
	{
		Baseline
	}
}
