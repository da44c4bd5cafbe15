namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
	/// <summary>
	/// Whether the user asked for the search or moved to the segment.
	/// </summary>
	public enum SearchTriggerSource
	{
		Search,
		Navigation
	}
}
