namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// When a search looks for subsegment matches: always, together with the segment matches (And),
	/// or only where no exact segment match is found (Or).
	/// </summary>
	public enum SubsegmentSearchCondition
	{
		And,
		Or,
		/// <summary>
		/// Fragments are searched without a condition.
		/// </summary>
		None
	}
}
