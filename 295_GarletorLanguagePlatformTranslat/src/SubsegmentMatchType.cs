namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Which subsegment matches a search looks for: only fragments whose case and formatting already
	/// match the baseline copy of the translation, or any fragment (its case and formatting adapted).
	/// </summary>
	public enum SubsegmentMatchType
	{
		Baseline,
		Full
	}
}
