namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	/// <summary>
	/// None means no folder node is selected.
	/// </summary>
	public enum TmExplorerFolder { None, TranslationMemories, Templates, LanguageResourceGroups, Servers }
}
