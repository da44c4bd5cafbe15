namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Which subsegment matches a search looks for: fragments whose case and formatting already
	/// match the baseline copy of the translation, or full fragment matches. A match found as a whole
	/// unit of the memory (its translation database) is of the kind TDB: the words it covers are
	/// recalled in full, those of other fragment matches in part.
	/// </summary>
	public enum SubsegmentMatchType
	{
		Baseline,
		Full,
		TDB,
		/// <summary>
		/// The baseline (translation memory and termbase) matches, the same as <see cref="TDB"/>.
		/// </summary>
		TM_TDB = TDB
	}
}
