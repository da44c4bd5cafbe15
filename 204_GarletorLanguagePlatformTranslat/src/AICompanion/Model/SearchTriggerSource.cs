namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
	/// <summary>
	/// Whether the user asked for the search or moved to the segment.
	/// </summary>
	public enum SearchTriggerSource
	{
		Search,
		Navigation,

		/// <summary>
		/// The user asked for the search (the name plug-ins' companions use).
		/// </summary>
		SearchForTranslation = Search
	}
}
