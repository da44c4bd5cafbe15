namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// TermBase Field Levels.
	/// </summary>
	public enum FieldLevel
	{
		/// <summary>
		/// Fields referring to the entire entry. (In core.tb, it is also termbase level.)
		/// </summary>
		EntryLevel = 1,
		/// <summary>
		/// Fields applying to various languages in an entry.
		/// </summary>
		LanguageLevel = 2,
		/// <summary>
		/// Fields applying to a single term (in an entry).
		/// </summary>
		TermLevel = 3,
		/// <summary>
		/// The names callers give the levels: the entry's (general) fields, a language's and a term's.
		/// </summary>
		General = EntryLevel,
		Language = LanguageLevel,
		Term = TermLevel
	}
}
