namespace Garletor.TranslationStudio.Api.Common
{
	public enum TranslationMemorySearchResultDisplayMode
	{
		/// <summary>
		/// Zero is the default, so an unset value shows the memory unit.
		/// </summary>
		DisplayMemoryUnit = 0,
		DisplayTranslationProposal,
		// The name the search results grid gives the memory's own unit.
		MemoryEntry = DisplayMemoryUnit
	}
}
